/*
 * Drives the car from on-screen touch pedals, the on-screen steering wheel and the keyboard axes.
 * Start finds the wheel colliders and wheel meshes by name, then scales and places the pedal and
 * gear buttons for the current screen. Each Update first reads touches through PedalControl into
 * motor, brake and the gear sign vState. It then turns these into wheel torques, steering, wheel
 * mesh spin, rear lamp intensity and engine pitch. OnGUI draws the controls from the same fields,
 * and hitting a barrier ends the game through the static GameControl flags.
 */
using UnityEngine;

/// <summary>
/// Araba Kontrolü Ücretli Sürüm
/// </summary>
public partial class CarControl : MonoBehaviour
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
	/// Update relies on the colliders and meshes found here, and GameObject.Find matches exact
	/// names, so the scene must hold objects named this way. Each size is scaled by the ratio of
	/// the screen to Menu's reference size, so a 70-wide gas pedal on a screen twice the reference
	/// width becomes 140 wide.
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
	/// PedalControl runs first so the torques below use this frame's touches. The wheel angle is
	/// divided by 12 and negated, so a wheel turned to 120 gives a steer of -10 degrees. Engine
	/// pitch is (speed * 0.28 + 3) * 0.15: 0.45 at rest and 0.87 at 10 units per second.
	/// </summary>
	void Update ()
	{
		//pedal kontrol
		PedalControl();
		
		//yön tekeri girdileri
		steer = -(SteeringWheelControl.wheelAngle/12);
		
		//tekerlerin çevrilmesi
		wheelXrotation += rearWheel1.rpm * 0.08f;
		
		//klavye girdileri
		// The keyboard axes take over only while pressed, so the touch pedal and the on-screen wheel
		// keep their values. With no finger down the gas follows the axis, as the pedal is released.
		if(Input.GetAxis("Vertical") != 0 || Input.touches.Length == 0)
		{
			motor = Input.GetAxis("Vertical");
		}
		if(Input.GetAxis("Horizontal") != 0)
		{
			// A held horizontal key replaces the wheel value; full deflection gives 45 degrees of
			// steer.
			steer = Input.GetAxis("Horizontal") * 45;
		}
		
		//motor frenleme dönme kuvvetleri
		rearWheel1.motorTorque = 20 * vState * motor;
		// All four wheels get 20 * vState * motor, so full gas in reverse gives -20; the rear
		// brake torque is 100 at full brake.
		rearWheel2.motorTorque = 20 * vState * motor;			
		frontWheel1.motorTorque = 20 * vState * motor;
		frontWheel2.motorTorque = 20 * vState * motor;		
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
	/// Touch y counts from the bottom of the screen, so the gas zone from 10 to 10 + pGasHeight
	/// matches the pedal drawn at the bottom of the GUI. Each touch outside the steering wheel
	/// strip first clears motor and brake, and the zone checks for that same touch may then set one
	/// back to 1. With several touches, a later one can therefore clear what an earlier one set.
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
					// The brake zone is tested on x only: any height in the column between the
					// brake's left edge and the gas pedal counts.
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
				// alternates between 1 and -1, and the rear brakes are set to 80 on each switch.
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
	/// Only objects named exactly Barriar or E end the run, which is marked as not complete. The
	/// crash sound starts only if it is not already playing, so repeated contacts do not restart
	/// it.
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
		// Textures are picked by exact values, 1 for the pressed pedal and 0 for the released one,
		// so a fractional keyboard axis value draws neither gas texture.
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
