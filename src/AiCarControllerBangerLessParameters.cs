using UnityEngine;
using UnityEngine.UI;

[RequireComponent (typeof(Rigidbody))]

public class AiCarControllerBangerLessParameters : MonoBehaviour {

	[Header ("Current Vehicle Wheel Colliders")]
	[Space (10)]
	public WheelCollider frontLeftWheel;
	public WheelCollider frontRightWheel;
	public WheelCollider rearLeftWheel;
	public WheelCollider rearRightWheel;
public float frontleftbrake=300;
public float frontrightbrake=300;
public float rearleftbrake=300;
public float rearrightbrake=300;
	

	[Header ("Car Performance Settings")]
	[Space (10)]
	//Adjust these for your personal preference. 
	//Montly value for vehicle power
	[Tooltip("Power of the Vehicle Engine")]
	public float engineTorque = 600.0f;
	public float brakingPower = 300.0f;
	//The higher the number the more steering control
	[Tooltip("Input sensitivity for the sharpness of the steering")]
	public float steeringSensitivity = 20.0f;
	//Longer Suspension Height makes the CarController ride higher
	[Tooltip("Increase for longer suspension, vehicle will ride higher")]
	public float frontSuspHeight = 0.3f;
	public float rearSuspHeight = 0.3f;
	//How tight the suspension is, be careful, overtightening can cause the car to flip
	[Tooltip("Raise this value to tighten the suspension, Lower the value to loosen the suspension")]
	public float suspSpring = 35000.0f;
	//How quickly the suspension regains control
	//Lower this number for controlled bounce or raise this number for stiff bounce
	[Tooltip("Raise this value to quicken the suspension response")]
	public float suspDamping = 1200.0f;
	//How much bounce the suspension has
	public float suspTarget = 0.5f;
	//Controls the friction of the tires
	//Lower this number will make the tires lose grip on more slippery surfaces (Ice)
	public float frontForwardGrip = 2.0f;
	public float frontSideGrip = 1.5f;
	public float rearForwardGrip = 2.0f;
	public float rearSideGrip = 1.65f;
	//Adjust the vehicles downforce
	//If you are having issues with the vehicle leaving the ground raise the downforce number
	public float downForce = 3.0f;
public float cornerspeed=30;

 
	[Space (10)]
	public Vector3 RelativeWaypointPosition;
	public Transform target;
	public Transform centerOfMassTransform;
public bool Brake;
public bool FollowIn;
public bool Navigate;
public float push;
public float originalpower;
float recover;
	//Variable buffers for indicators and variables, used like a clipboard to reference the workspace.
float force;
public float speed;
public float crash;
public bool rollingstart;
public bool maxsteer1;
public bool maxsteer2;
public bool brakeInput;


public float verticalInput;
public float horizontalInput;
public float pressure=1;
public float rollingpower=50;


public Text mphText;
Rigidbody playerRigidbody;
Transform thisTransform;


	void Start () {
// Snapshot of the inspector corner speed, because cornerspeed is zeroed once Navigate is off and
// OnTriggerExit copies this back in.
recover=cornerspeed;
		//This code initializes when the script is called, it applies the code on the first frame. And if no further edits are applied, do not apply the code following.

		Physics.defaultSolverIterations = 24;
    
		thisTransform = transform;
		playerRigidbody = GetComponent<Rigidbody>();

		if (centerOfMassTransform !=null) {
			playerRigidbody.centerOfMass = centerOfMassTransform.transform.localPosition;
		}
		else {
			Debug.LogError("You need to find the Center Of Mass object and assign it to the CarController.cs script");
		}


	}
	void Update () {

if(rollingstart){
engineTorque=rollingpower;

}
		if (Navigate == true) {
			NavigateTowardsWaypoint ();
		}


		if (playerRigidbody != null) {
			// Converts metres per second to miles per hour (1 m/s is about 2.237 mph), as
			// FixedUpdate does.
			speed = playerRigidbody.velocity.magnitude *2.237f;
		}
		

    
		if (mphText != null) {
			mphText.text = speed.ToString("F0") + " MPH";
		}

// Once navigation is off, the respawn and waypoint tracker components are disabled, the car holds
// a fixed left steer, drag is raised and throttle and torque are cut. Both components must exist
// on the object, or GetComponent returns null and this throws.
if (Navigate == false) {
GetComponent<RespawnaidragforceBanger>().enabled=false;
GetComponent<WaypointProgressTrackerBanger>().enabled=false;
horizontalInput=-0.25f;
GetComponent<Rigidbody>().drag=0.6f;
// With cornerspeed at zero, any positive speed counts as above corner speed in
// NavigateTowardsWaypoint.
cornerspeed=0;


if (speed > 5){
			engineTorque = 0;
verticalInput=-0;
frontRightWheel.motorTorque = 0;
			frontLeftWheel.motorTorque = 0;
			rearRightWheel.motorTorque = 0;
			rearLeftWheel.motorTorque = 0;

}
if (speed < 1){
			engineTorque = 0;
verticalInput=0;
frontRightWheel.motorTorque = 0;
			frontLeftWheel.motorTorque = 0;
			rearRightWheel.motorTorque = 0;
			rearLeftWheel.motorTorque = 0;
 
}
}
    }
	void FixedUpdate () {
		// Brake reuses the motorTorque channel with a per-wheel scale: full reverse (-1 × 300)
		// when not following in, or the push value when following. The unconditional front-wheel
		// assignments below overwrite the front wheels, so only the rear values from this block
		// last.
		if(Brake==true){
		if(FollowIn==false){
verticalInput=-1;
}
if(FollowIn==true){
verticalInput=push;
}
		frontRightWheel.motorTorque = frontrightbrake*verticalInput;
			frontLeftWheel.motorTorque = frontleftbrake*verticalInput;
			rearLeftWheel.motorTorque = rearleftbrake*verticalInput;
			rearRightWheel.motorTorque = rearrightbrake*verticalInput;
		}
		else{
		frontRightWheel.motorTorque = 0;
			frontLeftWheel.motorTorque = 0;
			rearLeftWheel.motorTorque = 0;
			rearRightWheel.motorTorque = 0;

	}


		// These run after either branch, so the front wheels always end up with engineTorque ×
		// verticalInput × 10. For example, 600 × 1 × 10 gives 6000.
		frontLeftWheel.motorTorque = engineTorque * verticalInput*10;
		frontRightWheel.motorTorque = engineTorque * verticalInput*10;

		// Speed in mph, as Update sets it.
		speed = GetComponent<Rigidbody>().velocity.magnitude *2.237f;

		frontLeftWheel.steerAngle = steeringSensitivity * horizontalInput;
		frontRightWheel.steerAngle = steeringSensitivity * horizontalInput;
		ApplyDownForce();
	}

void ApplyDownForce(){
	// Grows with the square of speed. At 20 m/s with downForce 2 this gives 2 × 400 = 800, applied
	// along the car's down axis at the transform origin.
	force = downForce * playerRigidbody.velocity.sqrMagnitude;
	playerRigidbody.AddForceAtPosition(force * -thisTransform.up, thisTransform.position);
}



    /// <summary>
    /// "This is a navigating function, when we navigate towards anything we apply the same math the waypoint system does. We extract the relative coordinates
    /// from the surroundings in relation to the car. We plot all objects based on those points in relation to its orientation. Forwards, backwards and sideways "
    /// </summary>
	void NavigateTowardsWaypoint () {



		// Find the relative position of the target relative to our vehicle.
		
		RelativeWaypointPosition = transform.InverseTransformPoint(new Vector3(target.position.x, transform.position.y, target.position.z));

		//This is the math for the vehicle waypoint system, this allows us to navigate to other vehicles as well
		horizontalInput = RelativeWaypointPosition.x / RelativeWaypointPosition.magnitude;




		// Now we need to control speed, so if the waypoint is in a tight corner, slow down, if its
		//ahead, then speed up.
		

if (Mathf.Abs(horizontalInput) > 0.9f && FollowIn==false)
		{
			verticalInput = 1.0f;
 
		}
// Below 15, full throttle wins over the corner logic that follows.
if(speed<15){
verticalInput = 1.0f;
}
if (speed>999)
{
			verticalInput = 0;
}
// A bearing past ±0.7 (about 44°) at speed drops throttle to 0.3. Both else branches also set
// downForce to 2, so downForce always ends at 2 after the first navigation call.
if (horizontalInput > 0.7f && speed>15)
		{
maxsteer1=true;

	verticalInput = 0.3f;
	downForce = 2f;

}
else
{
	downForce = 2f;
maxsteer1=false;
}
		if (horizontalInput < -0.7f && speed>15)
		{
maxsteer2=true;

			verticalInput = 0.3f;
	downForce = 2f;

}
else
{
	downForce = 2f;
maxsteer2=false;
}
// At exactly cornerspeed, neither branch runs and Brake keeps its previous value.
if (brakeInput&&speed<cornerspeed) //For example, if we have declared a speed of 30 we are cutting thru the corner at 30, no accelerating or deceleration.
		{
Brake=false;
		}
if (brakeInput&&speed>cornerspeed) //"If we are decelerating the engine going thru the corner, I used a brake engine specifically to decelerate the car in match with logic delcared before"
		{
Brake=true;
		}
 
	}
	void OnTriggerStay (Collider other){
// A Brake zone only arms braking when the car is not following in; the FollowIn trigger requires
// brakeInput to already be set.
if (other.GetComponent<Collider>().tag=="Brake"&&FollowIn==false){
brakeInput=true;
Brake=true;
}
if (other.GetComponent<Collider>().tag=="caution"){
verticalInput = 1.0f;
GetComponent<Rigidbody>().drag=0.6f;
}
			if(other.GetComponent<Collider>().tag=="startrace" && Navigate==true){
			
              rollingstart=false;
}
}
void OnTriggerExit(Collider other){
// Any trigger exit resets the zone state, drag and torque, whichever trigger was left.
// originalpower must be set in the inspector, or the engine drops to 0.
cornerspeed =recover;
brakeInput=false;
Brake=false;
FollowIn=false;
GetComponent<Rigidbody>().drag=0.01f;
engineTorque=originalpower;
}
void OnTriggerEnter(Collider other){

if (other.GetComponent<Collider>().tag=="FollowIn"&&brakeInput==true){
FollowIn=true;
// Adds push to the torque on each FollowIn entry; OnTriggerExit then restores originalpower.
engineTorque=engineTorque+push;
}
}

}
