/*
 * Driving settings and shared state for the car (speed, gearing, brake torque, centre of mass,
 * input flags), held as fields of a partial class.
 */
using UnityEngine;

public partial class CarControl : MonoBehaviour {

	public float carSpeed = 6;
	public Transform centerOfMass;
	WheelCollider [] wheel = new WheelCollider[4];
	public float shiftSpeed = 15;
	public int gearNumber = 1;
	float shiftCounter;
	public int[] gears;
	public float brakeTorque = 3000;
	public bool automaticGear;
	bool speeding;
	public static int  accelerationIndex;
	public bool shiftGears;
    public bool accelerationUp;
    public bool accelerationDown;
    public bool isBraking;
	
	


}//CLASS
