/*
 * Each physics step, sets both front wheel colliders' steer angle to steerinput times turnRadius.
 */
using UnityEngine;



public class CarSteer : MonoBehaviour {


	public WheelCollider wheelFR;
	public WheelCollider wheelFL;
	public float steerinput;
	public float turnRadius = 6;

	void Start () {
	
	}
	
	void FixedUpdate () {

		wheelFR.steerAngle = steerinput * turnRadius;
		wheelFL.steerAngle = steerinput * turnRadius;
	}
}
