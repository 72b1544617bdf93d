/*
 * Implements a touch steering wheel. Start scales the wheel and places it in the lower-left
 * corner. Update either follows the holding finger's turn around the wheel center, or, once
 * released, returns the angle toward zero. OnGUI draws the texture rotated by that angle. The
 * angle is static, so all instances share it.
 */
using UnityEngine;

public class SteeringWheelControl : MonoBehaviour {

	void Start () {
		wheelSize = wheelSize * Screen.width/Menu.scrWidth;
		wheelSizeCon = wheelSize;
		wheelBeingHeld = false;
		wheelPosition=new Rect(10,Screen.height-wheelSize-10,wheelSize,wheelSize);
		// The center uses touch coordinates, where y grows upward, so the GUI rect's top-based y
		// is flipped.
		wheelCenter=new Vector2(wheelPosition.x+wheelPosition.width*0.5f,Screen.height-wheelPosition.y-wheelPosition.height*0.5f);
		wheelAngle=0.0f;
	}
	
	void Update () {
		if(wheelBeingHeld){
			Vector2 touchPosition=new Vector2(0,0);
			foreach(Touch touch in Input.touches){
				if(touch.fingerId==touchId){
					touchPosition=touch.position;
					if(touch.phase==TouchPhase.Ended||touch.phase==TouchPhase.Canceled){
						wheelBeingHeld=false;						
					}
				}
			}
			// Vector2.Angle is unsigned (0 to 180), so the touch's side of the center sets the
			// sign of the per-frame change.
			float temp=Vector2.Angle(Vector2.up,touchPosition-wheelCenter);
			// Within 20 pixels of the center the angle swings sharply, so no change is applied
			// there.
			if(Vector2.Distance(touchPosition,wheelCenter)>20){
				if(touchPosition.x>wheelCenter.x){
					wheelAngle-=(temp-wheelTempAngle);
				}else{
					wheelAngle+=(temp-wheelTempAngle);
				}
			}
			if(wheelAngle>maximumAngle){
				wheelAngle=maximumAngle;
			}else if(wheelAngle<-maximumAngle){
				wheelAngle=-maximumAngle;
			}
			wheelTempAngle=temp;
		}else{
			foreach(Touch touch in Input.touches){
				if(touch.phase==TouchPhase.Began){
					if(wheelPosition.Contains(new Vector2(touch.position.x,Screen.height-touch.position.y))){
						wheelBeingHeld=true;
						wheelTempAngle=Vector2.Angle(Vector2.up,touch.position-wheelCenter);
						touchId=touch.fingerId;
					}
				}
			}
			if(!Mathf.Approximately(0,wheelAngle)){
				float freeSpeedSigned=wheelFreeSpeed*Time.deltaTime;
				// Snaps to zero instead of overshooting. For example, an angle of 3 with a step of
				// 200*0.02=4 becomes 0.
				if(Mathf.Abs(freeSpeedSigned)>Mathf.Abs(wheelAngle)){
					wheelAngle=0;
					return;
				}
				if(wheelAngle>0f){
					wheelAngle-=freeSpeedSigned;
				}else{
					wheelAngle+=freeSpeedSigned;
				}
			}
		}
	}
	
	void OnGUI () {
		Matrix4x4 tempMatrix=GUI.matrix;
		GUIUtility.RotateAroundPivot(-wheelAngle,wheelPosition.center+deltaPivot);
		GUI.DrawTexture(wheelPosition,wheelTexture);
		GUI.matrix=tempMatrix;
	}
	
	public static float wheelSizeCon;
	public Texture2D wheelTexture;
	public float maximumAngle=500f;
	public float wheelSize=220f;
	public static float wheelAngle;
	public Vector2 deltaPivot=Vector2.zero;
	public float wheelFreeSpeed=200f;
	private bool wheelBeingHeld;
	private Rect wheelPosition;
	private Vector2 wheelCenter;
	private float wheelTempAngle;
	private int touchId=-1;
}
