using UnityEngine;

/// <summary>
/// Kamera takibi
/// </summary>
public class CarCameraFollow : MonoBehaviour
{
	private Transform car;
	//kamera takip ettiði nesne
	private Transform KameraTakip;
	
	//arkadan ve yukandan takip mesafesi ve hýzý
	public float distance = 6.57f;
	private float height = 3.6f;
	private float rotationDamping = 5.87f;
	public float heightDamping = 2.0f;
	public float zoomRatio = 0.5f;
	public Texture2D textureKamera;
	
	//kamera yönü
	private Vector3 rotationVector;
	//kamera durumu önden mi arkadan mý
	private bool cameraState = false;
	
	//kamera açýlarý konumu
	private Rect cCameraPosition;
	//kamera açýsu ölçüleri (öndeki ekran oraný farkýný da almasý için sonra geniþlik ve yükseklik çarpýlýyor)
	public float cCameraWidth = 70;
	public float cCameraHeight = 70;
	//açýsu buton stili
	public GUIStyle gsCamera;
	
	void Start ()
	{
		//ekran oraný farký
		cCameraWidth = cCameraWidth * Screen.width / Menu.scrWidth;
		// Sizes are authored for an 800x480 screen, so on 1600x960 the 70x70 button becomes
		// 140x140.
		cCameraHeight = cCameraHeight * Screen.height / Menu.scrHeight;
		
		cCameraPosition = new Rect(10, 10, cCameraWidth, cCameraHeight);
		
		//takip edilecek nesnelerin bulunmasý
		car = GameObject.Find("Car").transform;		
		// The scene needs objects named Car and KameraTakip. The camera follows the first and aims
		// at the second.
		KameraTakip = GameObject.Find("KameraTakip").transform;
		
		gsCamera.normal.background = textureKamera;
	}
	
	void FixedUpdate ()
	{
		//açýlarýn hesaplanmasý
		float wantedHeight = car.position.y + height;
		//kamera durumu önde ise yön 180 derece artýrýlýyor
		float wantedRotationAngle = transform.eulerAngles.y;
		// In the front view the target yaw is the car heading plus 180, so the camera sits ahead
		// of the car and faces it.
		if(cameraState)
			wantedRotationAngle = car.eulerAngles.y + 180;
			
		float myHeight = transform.position.y;

		// LerpAngle clamps its factor to 0..1, so the negated damping of the front view leaves the
		// angle unchanged. At 5.87 and a 0.02 s step, it closes about 12% of the gap.
		wantedRotationAngle = Mathf.LerpAngle (wantedRotationAngle, car.eulerAngles.y, rotationDamping * Time.deltaTime);
		myHeight = Mathf.Lerp (myHeight, wantedHeight, heightDamping * Time.deltaTime);
		
		//takip edilecek noktaya gore kamera ayarlarý
		Quaternion currentRotation = Quaternion.Euler (0, wantedRotationAngle, 0);
		transform.position = car.position;
		transform.position -= currentRotation * Vector3.forward * distance;
		transform.position = new Vector3 (transform.position.x,myHeight,transform.position.z);
				
		transform.LookAt (KameraTakip);
	}
	
	//kamera açýsu butonu
	void OnGUI()
	{
		if(GUI.Button(cCameraPosition,string.Empty,gsCamera) == true)
		{
			// Flipping the sign switches easing on or off, as described in the LerpAngle note
			// above.
			rotationDamping = -rotationDamping;
			if(cameraState == true)
			{
				cameraState = false;		
				transform.rotation = Quaternion.Euler(transform.eulerAngles.x, transform.eulerAngles.y-180, transform.eulerAngles.z);
			}
			else
			{
				cameraState = true;
			}
		}
	}
}
