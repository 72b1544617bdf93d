/*
 * Drives the car from on-screen touch pedals and the on-screen steering wheel. Start finds the
 * wheel colliders and wheel meshes by name, then scales and places the pedal and gear buttons for
 * the current screen. Each Update reads touches through PedalControl into motor, brake and the
 * gear sign vState. It then turns them into wheel torques, steering, wheel mesh spin, rear lamp
 * intensity, engine pitch and the speed field v. OnGUI draws the controls from the same fields,
 * and hitting a barrier ends the game through GameControl.
 */
using UnityEngine;

/// <summary>
/// Araba Kontrolü Ücretsiz Sürüm
/// </summary>
public class CarControlFree : MonoBehaviour
{
	//áleri pedali ve konumu
	public Texture2D pGasTexture;
	public Texture2D pGasTextureO;
	private Rect pGasPosition;
	//geri pedali ve konumu
	public Texture2D pBrakeTexture;
	public Texture2D pBrakeTextureO;
	private Rect pBrakePosition;
	//vites aþaðý ve konumu
	public Texture2D vDTexture;
	private Rect vDPosition;
	//vites yukari ve konumu
	public Texture2D vRTexture;
	private Rect vRPosition;
	//onden sol ve sað tekerlekler
	private WheelCollider frontWheel1;
	private WheelCollider frontWheel2;
	//arkadan sol ve sað tekerlekler
	private WheelCollider rearWheel1;
	private WheelCollider rearWheel2;
	private GameObject frontW1;
	private GameObject frontW2;
	private GameObject backW1;
	private GameObject backW2;
	//motor kuvveti
	private float motor;
	//mobil yön kontrolden gelen
	public float steer;
	//fren gücü ve dönme açýsý
	public float brake;
	/// <summary>
	/// Accumulated x angle for the wheel meshes, advanced every frame by a share of the rear
	/// collider's rpm.
	/// </summary>
	public float wheelXrotation;
	//kararsýzlýk nedeniyle kaza sesi hatasýný engelleyen deðiþken
	public float v;
	/// <summary>
	/// Sizes in pixels at Menu's reference screen size; Start rescales them once to the real
	/// screen.
	/// </summary>
	public float pGasWidth = 70;
	public float pGasHeight = 170;
	public float pBrakeWidth = 105;
	public float pBrakeHeight = 70;
	public float vDWidth = 65;
	public float vDHeight = 140;
	public float vRWidth = 65;
	public float vRHeight = 140;
	//vites konumu
	private float vState = 1.0f;
		
	
	/// <summary>
	/// Update relies on the colliders and meshes found here by exact name. Each size is scaled by
	/// the ratio of the screen to Menu's reference size, so a 140-tall gear button on a screen half
	/// the reference height becomes 70 tall.
	/// </summary>
	void Start ()
	{
		//tekerlek bulmalar
		frontWheel1 = GameObject.Find("fWC1").GetComponent<WheelCollider>();
		frontWheel2 = GameObject.Find("fWC2").GetComponent<WheelCollider>();
		rearWheel1 = GameObject.Find("rWC1").GetComponent<WheelCollider>();
		rearWheel2 = GameObject.Find("rWC2").GetComponent<WheelCollider>();
		frontW1 = GameObject.Find("fW1");
		frontW2 = GameObject.Find("fW2");
		backW1 = GameObject.Find("rW1");
		backW2 = GameObject.Find("rW2");
		
		//ekran oraný farký
		pGasWidth = pGasWidth * Screen.width / Menu.scrWidth;
		pGasHeight = pGasHeight * Screen.height / Menu.scrHeight;
		pBrakeWidth = pBrakeWidth * Screen.width / Menu.scrWidth;
		pBrakeHeight = pBrakeHeight * Screen.height / Menu.scrHeight;
		vDWidth = vDWidth * Screen.width / Menu.scrWidth;
		vDHeight = vDHeight * Screen.height / Menu.scrHeight;
		vRWidth = vRWidth * Screen.width / Menu.scrWidth;
		vRHeight = vRHeight * Screen.height / Menu.scrHeight;
		
		//pedal,vites konumlari
		pGasPosition = new Rect(Screen.width - pGasWidth - 10,Screen.height - pGasHeight - 10,pGasWidth,pGasHeight);
		// GUI rects count y from the top, so the gas pedal sits in the bottom-right corner with a
		// 10-pixel margin; the brake goes to its left, leaving a 10-pixel gap.
		pBrakePosition = new Rect(Screen.width - pGasWidth - 20 - pBrakeWidth,Screen.height - pBrakeHeight - 10,pBrakeWidth,pBrakeHeight);
		// Both gear buttons share this spot, 20 pixels above the gas pedal, and OnGUI draws only
		// one of them, chosen by vState.
		vDPosition = new Rect(Screen.width - vDWidth - 10, Screen.height-vDHeight-pGasHeight-30,vDWidth,vDHeight);
		vRPosition = new Rect(Screen.width - vRWidth - 10, Screen.height-vRHeight-pGasHeight-30,vRWidth,vRHeight);
	}
	
	/// <summary>
	/// PedalControl runs first so the torques below use this frame's touches. motor and brake
	/// change only through touches, so on frames with no touch they keep their last values. The
	/// wheel angle over 12, negated, becomes the steer, so 60 gives -5 degrees. Engine pitch is
	/// 0.45 at rest and grows with speed.
	/// </summary>
	void Update ()
	{
		//pedal kontrol
		PedalControl();
		
		//yön tekeri girdileri
		steer = -(SteeringWheelControl.wheelAngle/12);
		
		//tekerlerin çevrilmesi
		wheelXrotation += rearWheel1.rpm * 0.08f;
		
		//hatalý ses olmamasý icin
		v = rigidbody.velocity.magnitude;
		
		//motor frenleme dönme kuvvetleri
		rearWheel1.motorTorque = 30 * vState * motor;
		// All four wheels get 30 * vState * motor, so full gas in reverse gives -30; the rear
		// brake torque is 100 at full brake.
		rearWheel2.motorTorque = 30 * vState * motor;			
		frontWheel1.motorTorque = 30 * vState * motor;
		frontWheel2.motorTorque = 30 * vState * motor;		
		frontWheel1.steerAngle = steer;
		frontWheel2.steerAngle = steer;
		rearWheel1.brakeTorque = 100 * brake;
		rearWheel2.brakeTorque = 100 * brake;
		
		//oyun bitince durma
		if(GameControl.EndGameState == true)
		{
			// Once the game has ended, the rear brakes are set to 60 whatever the pedals say.
			rearWheel1.brakeTorque = 60;
			rearWheel2.brakeTorque = 60;
		}
		if(motor == 0.0f && brake == 0.0f && GameControl.EndGameState == false)
		{
			// With no gas and no brake while the game runs, a light rear brake of 35 replaces the
			// zero set above.
			rearWheel1.brakeTorque = 35;
			rearWheel2.brakeTorque = 35;
		}
		
		//tekerleri çevirme
		frontW1.transform.localRotation = Quaternion.Euler(wheelXrotation,steer,0);
		// Front meshes take the steer angle as yaw, while rear meshes only spin around x.
		frontW2.transform.localRotation = Quaternion.Euler(wheelXrotation,steer,0);
		backW1.transform.localRotation = Quaternion.Euler(wheelXrotation,0,0);
		backW2.transform.localRotation = Quaternion.Euler(wheelXrotation,0,0);
		
		//geri vites lambasi
		if(brake <= 0.1f && brake >= -0.1f)
		{
			// The lamps are found by name every frame and lit at 8 whenever brake lies outside
			// ±0.1, whatever vState is.
			GameObject.Find("ArkaLamba1").transform.light.intensity = 0.0f;
			GameObject.Find("ArkaLamba2").transform.light.intensity = 0.0f;
		}
		else
		{
			GameObject.Find("ArkaLamba1").transform.light.intensity = 8.0f;
			GameObject.Find("ArkaLamba2").transform.light.intensity = 8.0f;		
		}
		
		//motor sesi
		transform.audio.pitch = (rigidbody.velocity.magnitude*0.28f+3.0f)*0.15f;
	}
	
	/// <summary>
	/// Touch y counts from the bottom, so the gas zone from 10 to 10 + pGasHeight matches the pedal
	/// drawn at the bottom of the GUI. Each touch outside the steering wheel strip first clears
	/// motor and brake before its own zone checks run, so a later touch can clear what an earlier
	/// one set.
	/// </summary>
	void PedalControl()
	{
		foreach(Touch touch in Input.touches)
		{	
			if(GameControl.EndGameState == false)
			{
				//yön tekerleginde yada uzaklarda dokunma ise motorlar durur
				if(touch.position.x > 10 && touch.position.x < SteeringWheelControl.wheelSizeCon + 10 && 
				(touch.phase == TouchPhase.Began || touch.phase == TouchPhase.Moved || touch.phase == TouchPhase.Stationary))
				{}
				else
				{
					motor = 0;
					brake = 0;
				}
				
				//ileri gaz fren vites pedallerinin dokunma kontrolleri
				if(touch.phase == TouchPhase.Began || touch.phase == TouchPhase.Moved || touch.phase == TouchPhase.Stationary) 
				{
					if(touch.position.x > Screen.width - 10 - pGasWidth && touch.position.x < Screen.width -10
					&& touch.position.y > 10 && touch.position.y < 10 + pGasHeight)
					{
						motor = 1;
					}
				}
				if(touch.phase == TouchPhase.Ended)
				{
					if(touch.position.x > Screen.width - pGasWidth && touch.position.x < Screen.width -10
					&& touch.position.y > 10 && touch.position.y < 10 + pGasHeight)
					{
						motor = 0;
					}
				}
				if(touch.phase == TouchPhase.Began || touch.phase == TouchPhase.Moved || touch.phase == TouchPhase.Stationary)
				{
					// The brake zone is tested on x only: any height in the column left of the gas
					// pedal counts.
					if(touch.position.x > Screen.width - 20 - pGasWidth - pBrakeWidth && touch.position.x < Screen.width - 10 - pGasWidth)					
					{
						brake = 1;
					}
				}
				if(touch.phase == TouchPhase.Ended)
				{
					if(touch.position.x > Screen.width - 20 - pGasWidth - pBrakeWidth && touch.position.x < Screen.width - 10 - pGasWidth)					
					{
						brake = 0;
					}
				}
				// Only a new touch flips the gear, so a held finger switches once; vState
				// alternates between 1 and -1.
				if(touch.phase == TouchPhase.Began)
				{
					//vites
					if(touch.position.x > Screen.width-10-vDWidth && touch.position.x < Screen.width-10 && 
					touch.position.y > pGasHeight + 30 && touch.position.y < pGasHeight + vDHeight + 30)
					{
						if(vState == -1)
						{
							vState = 1;
						}
						else
						{
							vState = -1;
						}
						//vites deðiþtiðinde sabitlenme
						rearWheel1.brakeTorque = 80;
						rearWheel2.brakeTorque = 80;
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Only objects named exactly Barriar or E end the run as not complete. The crash sound starts
	/// only if it is not already playing.
	/// </summary>
	void OnCollisionEnter(Collision col)
	{
		if(col.gameObject.name == "Barriar" || col.gameObject.name == "E")
		{
			motor = 0;
			GameControl.EndGameState = true;
			GameControl.IsComplete = false;
			//kaza sesi
			if(GameObject.Find("CrashSound").transform.audio.isPlaying == false)
			{
				GameObject.Find("CrashSound").transform.audio.Play();
			}
		}
	}
	
	//pedal ve vites gözükmesi
	void OnGUI()
	{
		// Textures are picked by exact values: 1 draws the pressed pedal and 0 the released one.
		if(motor == 1.0f)
		{
			GUI.DrawTexture(pGasPosition,pGasTexture);
		}
		if(motor == 0.0f)
		{
			GUI.DrawTexture(pGasPosition,pGasTextureO);
		}
		if(brake == 1.0f)
		{
			GUI.DrawTexture(pBrakePosition,pBrakeTexture);
		}
		if(brake == 0.0f)
		{
			GUI.DrawTexture(pBrakePosition,pBrakeTextureO);
		}
		// A vState of 1 shows the forward gear button; any other value shows the reverse one.
		if(vState == 1.0f)
		{
			GUI.DrawTexture(vDPosition,vDTexture);
		}
		else
		{
			GUI.DrawTexture(vRPosition,vRTexture);		
		}
	}
}
