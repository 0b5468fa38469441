using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

[RequireComponent (typeof(Rigidbody))]

public class AiCarControllerBangertest : MonoBehaviour {

	[Space (10)]
	[Header ("Current Vehicle Wheel Colliders")]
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
public float stucktime=3;
public float carefulspeed=15;
public float rollingpower=50;

 

	[Space (10)]
	public Vector3 RelativeWaypointPosition;
	public Transform target;
	public Transform centerOfMassTransform;
public bool Reverseie;
public bool Brake;
public bool FollowIn;
public bool Navigate;
public float push;
public float originalpower;
public bool finished=false;
public bool added=true;
	//Variable buffers for indicators and variables, used like a clipboard to reference the workspace.
float force;
public float speed;
public float crash;
public bool rollingstart;
public bool maxsteer1;
public bool maxsteer2;
public bool damage;
public int damagelevel1;
public int damagelevel2;
public int damagelevel3;
public int damagelevel4;
string tdsKey = "tds";
public float carhealth;

public float origsteer;

public float damagenumber;
public AudioSource bighit;
int whichCue;
public float brakepower=-0.75f;
public float verticalInput;
public float horizontalInput;
public bool brakeInput;
public bool bangers=true;
public bool shouldbrake;
public int maxcrash=12;
public int registerhits=16;
public int racesstarted;
public int raceswon;
public float RWP;
public bool morethan10races;
public float verticallevel;
public Text skill;
public Text mphText;
Rigidbody playerRigidbody;
Transform thisTransform;
public int topdogstarted;
public float wf;
public bool worldfinal;
public float time;
public float timeloon;
public bool letdadwin;
public bool survivebool;
public float randomtime;
public bool loon;
public bool wallriding;
public int damagecount;
public AudioSource bighitloon;
public AudioClip[] bighitloonSounds;

public float level;
public GameObject championshiptable;
public GameObject waiting;
public float timeafterfinish;
public int hit;
public int reversecount;
public bool reversebool;
public int reversenum;
public bool caution;
/// <summary>
/// Backs out for one second, then waits 0.25 s before the tracker resumes. stucktime is reset so
/// Update does not start another reversal straight away. The WaypointProgressTrackerBanger0712
/// component must be present.
/// </summary>
IEnumerator ReverseLeft(){
Reverseie=true;
GetComponent<WaypointProgressTrackerBanger0712>().enabled=false;
Navigate=false;
verticalInput=-4f;
horizontalInput=-1;
yield return new WaitForSeconds(1);
Reverseie=false;
yield return new WaitForSeconds(0.25f);
GetComponent<WaypointProgressTrackerBanger0712>().enabled=true;
stucktime=0;
Navigate=true;
reversenum=1;
}
IEnumerator ReverseRight(){
Reverseie=true;
GetComponent<WaypointProgressTrackerBanger0712>().enabled=false;
Navigate=false;
verticalInput=-4f;
// Reverse steer here is scaled by the difficulty level, unlike ReverseLeft, which always uses a
// full -1.
horizontalInput=verticallevel;
yield return new WaitForSeconds(1);
Reverseie=false;
yield return new WaitForSeconds(0.25f);
GetComponent<WaypointProgressTrackerBanger0712>().enabled=true;
stucktime=0;
Navigate=true;
reversenum=1;
}

    /// <summary>
    /// "Raod bound rotation settings, giving the vehicle life in the simulation"
    /// </summary>
	void Start () {
		// This torque is replaced by originalpower a few lines down, so in practice it comes from
		// Update while rollingstart is set.
		engineTorque=rollingpower;
if(!loon){
GetComponent<AudioController>().enabled=false;
}
randomtime=Random.Range(0.75f,10);
		level = PlayerPrefs.GetFloat("level", PlayerPrefs.GetInt("level", 0));
        if (level==1){
verticallevel=0.5f;
}
if (level==2){
verticallevel=0.75f;
}
// Levels 0 and 3 both map to 1; level 0 is the PlayerPrefs default when no level is saved. Any
// other value leaves verticallevel at 0.
if (level==3||level==0){
verticallevel=1;
}
if (level==4||level==0){
verticallevel=1;
}
if(loon){
if(level==1){
skill.text="Rookie";
}
if(level==2){
skill.text="Semi/Pro";
}
if(level==0||level==3){
skill.text="Professional";
}
if(level==4){
skill.text="Extreme";
}
}



//Start the vehicle friction setting below 2, to give the car a runing start
GetComponent<Rigidbody>().drag=0.05f;
origsteer=steeringSensitivity;
		// Damage is 1 for on and 2 for off. Other values leave the inspector setting unchanged.
		damagenumber = PlayerPrefs.GetFloat("damage", damagenumber);
if (damagenumber==1){
damage=true;
}
if (damagenumber==2){
damage=false;
}
engineTorque=originalpower;
	
    
    //"This code initializes when the script is called, it applies the code on the first frame. And if no further edits are applied, do not apply the code following."
      Physics.defaultSolverIterations = 24;
    
		thisTransform = transform;
		playerRigidbody = GetComponent<Rigidbody>();

		if (centerOfMassTransform !=null) {
			playerRigidbody.centerOfMass = centerOfMassTransform.transform.localPosition;
		}
		else {
			Debug.LogError("You need to find the Center Of Mass object and assign it to the CarController.cs script");
		}
    
//"The following code it moderating reference to the inspector below, it allows for configuring visable adjustments in the heirarchy, these will be adjustment for playthroughs"
    
		frontLeftWheel.suspensionDistance = frontSuspHeight;
		frontRightWheel.suspensionDistance = frontSuspHeight;
		rearLeftWheel.suspensionDistance = rearSuspHeight;
		rearRightWheel.suspensionDistance = rearSuspHeight;

		JointSpring frontLeftSuspensionSpring = new JointSpring();
		frontLeftSuspensionSpring.damper = suspDamping;
		frontLeftSuspensionSpring.spring = suspSpring;
		frontLeftSuspensionSpring.targetPosition = suspTarget;

		frontLeftWheel.suspensionSpring = frontLeftSuspensionSpring;
		// All four wheels share one spring struct, so the front and rear wheels differ only in
		// suspension distance.
		frontRightWheel.suspensionSpring = frontLeftSuspensionSpring;
		rearLeftWheel.suspensionSpring = frontLeftSuspensionSpring;
		rearRightWheel.suspensionSpring = frontLeftSuspensionSpring;

		WheelFrictionCurve FLf = new WheelFrictionCurve();
		WheelFrictionCurve FLs = new WheelFrictionCurve();
		FLf.extremumSlip = 0.4f;
		FLf.extremumValue = 1f;
		FLf.asymptoteSlip = 0.8f;
		FLf.asymptoteValue = 0.5f;
		FLs.extremumSlip = 0.2f;
		FLs.extremumValue = 1f;
		FLs.asymptoteSlip = 0.5f;
		FLs.asymptoteValue = 0.75f;

		WheelFrictionCurve RLf = new WheelFrictionCurve();
		WheelFrictionCurve RLs = new WheelFrictionCurve();
		RLf.extremumSlip = 0.4f;
		RLf.extremumValue = 1f;
		RLf.asymptoteSlip = 0.8f;
		RLf.asymptoteValue = 0.5f;
		RLs.extremumSlip = 0.2f;
		RLs.extremumValue = 1f;
		RLs.asymptoteSlip = 0.5f;
		RLs.asymptoteValue = 0.75f;

		FLf.stiffness = frontForwardGrip;
		FLs.stiffness = frontSideGrip;
		RLf.stiffness = rearForwardGrip;
		RLs.stiffness = rearSideGrip;

		frontLeftWheel.forwardFriction = FLf;
		frontLeftWheel.sidewaysFriction = FLs;

		frontRightWheel.forwardFriction = FLf;
		frontRightWheel.sidewaysFriction = FLs;

		rearLeftWheel.forwardFriction = RLf;
		rearLeftWheel.sidewaysFriction = RLs;

		rearRightWheel.forwardFriction = RLf;
		rearRightWheel.sidewaysFriction = RLs;
	}


void Update(){
// Counts each reversal once. The coroutine sets reversenum, and this check clears it while
// verticalInput is still -4. The count stops at 5, past the reversecount > 4 check below.
if(reversenum==1&&verticalInput==-4&&reversecount<5)
		{
reversecount=reversecount+1;
reversenum=0;
}
if(wallriding== true&&loon==true){
GetComponent<Rigidbody>().drag=0.6f;
}
if(wallriding== false&&caution==false&&loon==true){
GetComponent<Rigidbody>().drag=0.05f;
}


if(rollingstart==true){
if(loon==true){
timeloon=timeloon+Time.deltaTime;
if(timeloon>13){
rollingstart=false;
}
}
if(loon==false){
timeloon=0;
}
engineTorque=rollingpower;
verticalInput=1;
}
else{
// While racing, full power is restored only for cars with carhealth under 300 and not touching a
// wall. Below 20 steering is doubled to 40 so the car can turn tight when slow.
if(carhealth<300&&finished==false&&wallriding==false){
		engineTorque=originalpower;
		}
		if(speed<20){
steeringSensitivity=40;
}
else{
steeringSensitivity=origsteer;
}
		
}
		
if (finished==true){
// After the finish, the car is slowed with gentle reverse throttle until it is below 2, then the
// engine is killed. originalpower is zeroed too, so later trigger or collision exits cannot
// restore it.
if(speed>2){
verticalInput = -0.5f;
steeringSensitivity=10;
}
else{
	engineTorque=0;
originalpower=0;	
	}
if(loon==true){
waiting.SetActive(true);
timeafterfinish=timeafterfinish-Time.deltaTime;
if(timeafterfinish<0){
championshiptable.SetActive(true);
}
}


	}
else{
if(loon==true){
// A car that has reversed too often or hit walls more than maxcrash times is retired: navigation
// stops and torque drops to 1.
if(reversecount>4||hit>maxcrash){
engineTorque=1;
Navigate=false;
}
}
}
if (Navigate == true) {
			NavigateTowardsWaypoint ();
		}
if(speed<3){
stucktime=stucktime+Time.deltaTime;
}
else {
if(Reverseie==false){
stucktime=0;
}
}



// A car only counts as stuck after 0.75 s below 3 and after the first 20 s of the level, which
// covers the standing and rolling start. The direction comes from which side the last target was
// on. Navigate stays off until a reversal ends, so only one runs at a time.
if(finished==false&&stucktime>0.75f&&Time.timeSinceLevelLoad>20&&Navigate==true){

if(maxsteer1==true){
Navigate=false;
StartCoroutine(ReverseLeft());
}
if(maxsteer2==true){
Navigate=false;
StartCoroutine(ReverseRight());
}
}


		if (playerRigidbody != null) {
			speed = playerRigidbody.velocity.magnitude *2.237f;
		}
		

    
		if (mphText != null) {
			mphText.text = speed.ToString("F0");
		}



    }
    /// <summary>
    /// "" Transfer all the information mentioned in the buffer above by applying the moderations mentioned above "
    /// </summary>
void FixedUpdate () {
//"The code exceutes on the fixed framerate execution of the wheel colliders. So that you are receiving consistent information from the wheel's" 
if(FollowIn==true){
verticalInput=push;
}



// Both Update and FixedUpdate keep speed in mph.
if(speed>cornerspeed){
shouldbrake=true;
}
else{
shouldbrake=false;
}


if(Brake==true&&FollowIn==false&&shouldbrake==true){
brakeInput=true;
}
// Outside braking, normal navigation drives at the difficulty throttle.
if(shouldbrake==false&&Navigate==true &&finished==false&&rollingstart==false){
brakeInput=false;
verticalInput=verticallevel;

}


		if(brakeInput==true&&shouldbrake==true&&FollowIn==false){

// Braking is negative motor torque (-0.75 × 300 per wheel by default). The front wheels are
// overwritten below by engine torque times this same negative input.
verticalInput=brakepower;
		frontRightWheel.motorTorque = frontrightbrake*verticalInput;
			frontLeftWheel.motorTorque = frontleftbrake*verticalInput;
			rearLeftWheel.motorTorque = rearleftbrake*verticalInput;
			rearRightWheel.motorTorque = rearrightbrake*verticalInput;
		}

else{
if(finished==false){
// With navigation off but not yet stuck, the car drives forward blind.
if(Navigate==false&&stucktime<0.75f){
verticalInput=1f;
}
}

		frontRightWheel.motorTorque = 0;
			frontLeftWheel.motorTorque = 0;
			rearLeftWheel.motorTorque = 0;
			rearRightWheel.motorTorque = 0;


}


    //"We are declaring a float value, that we are determining VerticalInput value, of the vehicle. The vehicle rotation will then "add" that information to the move function its performing.	"
    //"VerticalInput is rotated to the vehicle Rigidbody Motor Torque, then multiplied by the Engine Torque floating value we have declared"
	frontLeftWheel.motorTorque = engineTorque * verticalInput*10;
		frontRightWheel.motorTorque = engineTorque * verticalInput*10;


		// Speed in mph, as Update sets it.
		speed = GetComponent<Rigidbody>().velocity.magnitude *2.237f;
    
		frontLeftWheel.steerAngle = steeringSensitivity * horizontalInput;
		frontRightWheel.steerAngle = steeringSensitivity * horizontalInput;
		ApplyDownForce();
	}

void ApplyDownForce(){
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
		

if (Mathf.Abs(horizontalInput) > 0.9f && FollowIn==false&& rollingstart==false)
		{
			verticalInput = verticallevel;
		}
if(speed<15&&Reverseie==false&&Navigate==true&&finished==false&&rollingstart==false){

verticalInput = verticallevel;
}
// Records which side the target is on; Update uses this to pick the reverse direction once the car
// is stuck.
if (horizontalInput > 0)
		{
		maxsteer1=true;
		maxsteer2=false;

}
else
{

maxsteer2=true;
maxsteer1=false;
}

	}

    


void OnTriggerStay (Collider other){
Collider otherCollider=other.GetComponent<Collider>();
if (otherCollider.CompareTag("Brake")&&FollowIn==false){
Brake=true;
}
if (otherCollider.CompareTag("caution")){
caution=true;
verticalInput = verticallevel;
GetComponent<Rigidbody>().drag=0.6f;
}
			if(otherCollider.CompareTag("startrace")&&Navigate==true){
			
              rollingstart=false;
}
}
void OnTriggerExit(Collider other){
Brake=false;
FollowIn=false;
// caution is cleared just above, so this check depends on wallriding alone.
caution=false;

if(wallriding== false && caution==false){
GetComponent<Rigidbody>().drag=0.05f;
}

if(wallriding==false){
engineTorque=originalpower;
}
}

void OnTriggerEnter(Collider other){

if (other.GetComponent<Collider>().tag=="FollowIn"&&rollingstart==false){
FollowIn=true;
}
}

void OnCollisionEnter(Collision otherCollider)
{

float impactVelocity = otherCollider.relativeVelocity.magnitude;
// A Wall or WallStraight contact counts as a hit only above registerhits and after the rolling
// start.
if((otherCollider.transform.gameObject.tag=="Wall"||otherCollider.transform.gameObject.tag=="WallStraight")&&otherCollider.relativeVelocity.magnitude>registerhits&&rollingstart==false){
hit=hit+1;
}
if(bangers==true&&impactVelocity>16){
bighit.Play ();
		}
if(bangers==false&&impactVelocity>16){
// bighitloonSounds must be non-empty, or the index is out of range.
whichCue=Random.Range(0, bighitloonSounds.Length);
bighitloon.PlayOneShot(bighitloonSounds[whichCue]);
}
if(otherCollider.transform.gameObject.tag=="Wall"){
wallriding=true;
}
    }
void OnCollisionExit(Collision otherCollider)
{
wallriding=false;
// Leaving any collision restores full power, even after a finish has set originalpower to 0.
engineTorque=originalpower;
}
}
