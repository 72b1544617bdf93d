/*
 * Keeps the car on the ground and upright each physics step: it pushes the body down along its own
 * up axis in proportion to speed, then clamps pitch and roll to within about 15 degrees either
 * way.
 */
using UnityEngine;

public class CarRollControl : MonoBehaviour {
	
	
	WheelCollider frontWheel1, frontWheel2, rearWheel1, rearWheel2;
		
	
	void Start () {
		// GameObject.Find returns null when no object has this name, so a scene without these four
		// objects fails here.
		frontWheel1 = GameObject.Find("fWC1").GetComponent<WheelCollider>();
		frontWheel2 = GameObject.Find("fWC2").GetComponent<WheelCollider>();
		rearWheel1 = GameObject.Find("rWC1").GetComponent<WheelCollider>();
		rearWheel2 = GameObject.Find("rWC2").GetComponent<WheelCollider>();
	}
	
	
	void FixedUpdate () {
			// Downforce grows linearly with speed: at 10 units per second the push is 300 along
			// the car's down axis.
			rigidbody.AddForce(-transform.up*rigidbody.velocity.magnitude*30);
			
			// Euler angles come back in 0 to 360, so 345 stands for -15; a tilt of 20 snaps to
			// 14.9 and one of 300 to 345.1.
			if(transform.localEulerAngles.x>=15 && transform.localEulerAngles.x<345)
			{
				if(transform.localEulerAngles.x<180)
				{
					transform.localEulerAngles = new Vector3(14.9f,transform.localEulerAngles.y,transform.localEulerAngles.z);	
				}
				else
				{
					transform.localEulerAngles = new Vector3(345.1f,transform.localEulerAngles.y,transform.localEulerAngles.z);	
				}
				
			}
			if(transform.localEulerAngles.z>=15 && transform.localEulerAngles.z<345)
			{
				if(transform.localEulerAngles.z<180)
				{
					transform.localEulerAngles = new Vector3(transform.localEulerAngles.x,transform.localEulerAngles.y,14.9f);	
				}
				else
				{
					transform.localEulerAngles = new Vector3(transform.localEulerAngles.x,transform.localEulerAngles.y,345.1f);	
				}
			}
	}
}
