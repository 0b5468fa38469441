/*
 * Drives an AI race car along waypoints on shale or tarmac, layering difficulty, stuck recovery,
 * rolling starts and finish handling on the same wheel-collider model. Start reads the difficulty
 * level from PlayerPrefs into verticallevel and tunes suspension, friction and angular drag by
 * surface. Each Update runs a chain of state checks (damage, engine restart, stuck timing, rolling
 * start, panic, finish) that reassign engineTorque, drag and Navigate. NavigateTowardsWaypoint
 * then sets steering, throttle and, in braking zones, torque on all four wheels. FixedUpdate
 * derives panic and brake from the steering and trigger state, then applies rear drive torque,
 * steer angle and downforce, while triggers and collisions set the zone, wall and hit-count flags
 * those steps read.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;


[RequireComponent(typeof(Rigidbody))]
public class AiCarControllerFone3shale : MonoBehaviour
{
	[Space (10)]
	[Header("Current Vehicle Wheel Colliders")]
	public WheelCollider frontLeftWheel;
	public WheelCollider frontRightWheel;
	public WheelCollider rearLeftWheel;
	public WheelCollider rearRightWheel;
	float force;
	public float speed;
	float savecornerspeed;
	/// <summary>
	/// Torque term used while braking in a "FollowIn" zone and added to engineTorque on entering
	/// one; it is random in nz mode and otherwise picked from push1 or push2 by time and impact.
	/// </summary>
	public float push;
	public float crash;
	float recover;
	public Text mphText;
	Rigidbody playerRigidbody;
	Transform thisTransform;
	public Transform centerOfMassTransform;
	/// <summary>
	/// verticallevel is the throttle for the difficulty (0.5, 0.75 or 1), and navigation writes it
	/// into verticalInput in nearly every branch.
	/// </summary>
	public float verticalInput, verticallevel, horizontalInput;
	public bool brakeInput, brake, maxsteer1, maxsteer2, steeringright, steeringleft;
	/// <summary>
	/// Torque the engine returns to after stalls, reversing and the rolling start; it is set to 0
	/// once the car has finished and stopped, so every later restore in this class gives 0.
	/// </summary>
	public float originalpower;
	public bool rollingstart, finished;
	[Space (10)]
	public Vector3 RelativeWaypointPosition;
	public Transform target;
	public bool Navigate;
	public bool FollowIn;
	public GameObject tarmacwing, shalewing, waiting;
	public bool shale;
	/// <summary>
	/// Yaw torque applied on shale while the steering input is above 0.2.
	/// </summary>
	public int oppolockpower;
	public bool Reverseie;
	public float understeer;
	public bool panic;
	public float push1, push2, push3, impact;
	public bool nz;
	public float angular;
	public AudioSource bighitloon;
	public AudioClip[] bighitloonSounds;
	private int whichCue;
	public bool wallriding;
	public bool engine;
	public float enginetime;
	public bool turnleft, start;
	[Space (10)]
	[Header("Car Performance Settings")]
	[Tooltip("Power of the Vehicle Engine")]
	public float engineTorque = 600.0f;               // Engine Torque
	public float frontleftbrake = 300.0f; 
	public float frontrightbrake = 300.0f;
	public float rearleftbrake = 300.0f;
	public float rearrightbrake = 300.0f;
	[Tooltip("Input sensitivity for the sharpness of the steering")]
	public float steeringSensitivity = 20.0f;	    // Steering Sensitivity
	[Tooltip("Increase for longer suspension, vehicle will ride higher")]
	public float frontSuspHeight = 0.3f;				// Vehicle Front Suspension Height 
	public float rearSuspHeight = 0.3f;				// Vehicle Rear Suspension Height
	[Tooltip("Raise this value to tighten the suspension, Lower the value to loosen the suspension")]
	public float suspSpring = 35000.0f;				// Suspension Spring Force
	[Tooltip("Raise this value to quicken the suspension response")]
	public float suspDamping = 1200.0f;					// Suspension Spring Dampening
	public float suspTarget = 0.5f;					// Suspension Target Vector
	public float frontForwardGrip = 2.0f;				// Front Forward Stiffness
	public float frontSideGrip = 1.5f;					// Front Sideway Stiffness
	public float rearForwardGrip = 2.0f;				// Rear Forward Stiffness
	public float rearSideGrip = 1.65f;				// Rear Sideways Stiffness
	public float rearSideGripTar = 1.65f; // Rear Sideways Stiffness for tarmac
	public	float downForce = 3f;
	public float cornerspeed = 30f;    
	public float recoveryspeed = 10f;
	public float rollingpower = 50f;
	public float pressure = 1f;
	public float extradownforce = 4f;
	public float rotateright = 3000f;
	public float rotateleft = -3000f;
	public float steeramounttobackoff = 0.4f;
	/// <summary>
	/// Seconds spent below 3 mph; a finished recovery sets it to -1, so the next recovery needs
	/// 1.75 s more of crawling.
	/// </summary>
	public float stucktime = 3f;
	/// <summary>
	/// Count of collision enters; above 150, Update cuts the engine and zeroes the steering.
	/// </summary>
	public int hits;
	public Text skill;
	public float level;
	public float randomleft, randompush;
	// Use this for initialization
	void Start () 
	{
		// The float key is read first, falling back to an int stored under the same name and then
		// to 0.
		level = PlayerPrefs.GetFloat("level",PlayerPrefs.GetInt("level",0));
		if (level==1f)
		{
			verticallevel = 0.5f;
		}
		if (level==2f)
		{
			verticallevel = 0.75f;
		}
		// Level 0, the default, gets full throttle, and the fourth check repeats the third's
		// result for it. Any other value leaves verticallevel at its serialised value.
		if (level==3f || level==0f)
		{
			verticallevel = 1f;
		}
		if (level==4f || level==0f)
		{
			verticallevel = 1f;
		}
		if (nz)
		{
			if (level==1f)
			{
				skill.text = "Rookie";
			}
			if (level==2f)
			{
				skill.text = "Semi/Pro";
			}
			if (level==0f|| level==3f)
			{
				skill.text = "Professional";
			}
			if (level==4f)
			{
				skill.text = "Extreme";
			}
		}
		// Float Random.Range can return either bound, so the start-zone steer lies between -0.1
		// and 0 and the nz push between 0 and 0.5.
		randomleft = Random.Range(-0.1f, 0f); 
		randompush = Random.Range(0f, 0.5f); 
		if (nz)
		{
			push = randompush;
		}
		savecornerspeed = cornerspeed;
		recover = cornerspeed;	
		// Vehicle Thisform
		thisTransform = transform;
		
		// Vehicle Rigidbody
		playerRigidbody = GetComponent<Rigidbody>();
		
		// Find Center Of Mass Objects
		if(centerOfMassTransform != null)
		{ 
			playerRigidbody.centerOfMass = centerOfMassTransform.transform.localPosition;		
		}
		else if(centerOfMassTransform == null)
		{
			
			Debug.LogError("You need to find the Center Of Mass object and assign it to the CarController.cs script");		
		}
		
		// Adjust Suspension Height
		frontLeftWheel.suspensionDistance = frontSuspHeight;
		frontRightWheel.suspensionDistance = frontSuspHeight;
		rearLeftWheel.suspensionDistance = rearSuspHeight;
		rearRightWheel.suspensionDistance = rearSuspHeight;
		
		// Change Wheel Colliders Spring Settings
		JointSpring ws;
		ws = new JointSpring ();
		ws.damper = suspDamping;
		ws.spring = suspSpring;
		ws.targetPosition = suspTarget;
		
		// Change Colliders Spring Settings to = the changes we made above
		frontLeftWheel.suspensionSpring = ws;
		frontRightWheel.suspensionSpring = ws;
		rearLeftWheel.suspensionSpring = ws;
		rearRightWheel.suspensionSpring = ws;
		
		// Change Wheel Colliders Friction Settings
		WheelFrictionCurve tFriction = new WheelFrictionCurve ();
		WheelFrictionCurve sFriction = new WheelFrictionCurve ();
		WheelFrictionCurve tFrictionrear = new WheelFrictionCurve ();
		WheelFrictionCurve sFrictionrear = new WheelFrictionCurve ();
		
		tFriction.extremumSlip = 0.4f;
		tFriction.extremumValue = 1.0f;
		tFriction.asymptoteSlip = 0.8f;
		tFriction.asymptoteValue = 0.5f;
		
		sFriction.extremumSlip = 0.2f;
		sFriction.extremumValue = 1.0f;
		sFriction.asymptoteSlip = 0.5f;
		sFriction.asymptoteValue = 0.75f;
		
		tFrictionrear.extremumSlip = 0.4f;
		tFrictionrear.extremumValue = 1.0f;
		tFrictionrear.asymptoteSlip = 0.8f;
		tFrictionrear.asymptoteValue = 0.5f;
		
		sFrictionrear.extremumSlip = 0.2f;
		sFrictionrear.extremumValue = 1.0f;
		sFrictionrear.asymptoteSlip = 0.5f;
		sFrictionrear.asymptoteValue = 0.75f;
		
		tFriction.stiffness = frontForwardGrip;
		sFriction.stiffness = frontSideGrip;
		tFrictionrear.stiffness = rearForwardGrip;
		// The three checks cover every shale and nz combination: shale picks rearSideGrip with
		// angular drag 2.1, or the angular field when nz is set; tarmac picks rearSideGripTar with
		// drag 2.5.
		if (shale && !nz)
		{
			sFrictionrear.stiffness = rearSideGrip;
			GetComponent<Rigidbody>().angularDrag = 2.1f;
		}	
		
		
		if (shale && nz)
		{
			sFrictionrear.stiffness = rearSideGrip;
			GetComponent<Rigidbody>().angularDrag = angular;
		}	
		
		if (!shale)
		{
			sFrictionrear.stiffness = rearSideGripTar;
			GetComponent<Rigidbody>().angularDrag = 2.5f;
		}							
		// Adjust the wheel collider friction
		frontLeftWheel.forwardFriction = tFriction;
		frontLeftWheel.sidewaysFriction = sFriction;
		frontRightWheel.forwardFriction = tFriction;
		frontRightWheel.sidewaysFriction = sFriction;
		rearLeftWheel.forwardFriction = tFrictionrear;
		rearLeftWheel.sidewaysFriction = sFrictionrear;
		rearRightWheel.forwardFriction = tFrictionrear;
		rearRightWheel.sidewaysFriction = sFrictionrear;
		
	}	
	
	/// <summary>
	/// Stuck recovery: 0.75 s at -4 throttle (with 600 torque and no brake, -24000 per rear wheel),
	/// then 0.55 s at +4 with navigation still off, then the tracker and Navigate are switched back
	/// on, and 0.5 s later the stuck timer is pushed below zero.
	/// </summary>
	IEnumerator ReverseLeft ()
	{
		panic = false;
		Reverseie = true;
		engineTorque = originalpower;
		GetComponent<WaypointProgressTrackerBanger>().enabled = false;
		Navigate = false;
		verticalInput = -4f;
		horizontalInput = 0f;
		yield return new WaitForSeconds (0.75f);
		Reverseie = false;
		verticalInput = 4f;
		yield return new WaitForSeconds (0.55f);
		GetComponent<WaypointProgressTrackerBanger>().enabled = true;
		Navigate = true;
		yield return new WaitForSeconds (0.5f);
		stucktime = -1f;
	}
	/// <summary>
	/// Same steps and timings as ReverseLeft; Update starts this one when maxsteer2 is set.
	/// </summary>
	IEnumerator ReverseRight ()
	{
		panic = false;
		Reverseie = true;
		engineTorque = originalpower;
		GetComponent<WaypointProgressTrackerBanger>().enabled = false;
		Navigate = false;
		verticalInput = -4f;
		horizontalInput = 0f;
		yield return new WaitForSeconds (0.75f);
		Reverseie = false;
		verticalInput = 4f;
		yield return new WaitForSeconds (0.55f);
		GetComponent<WaypointProgressTrackerBanger>().enabled = true;
		Navigate = true;
		yield return new WaitForSeconds (0.5f);
		stucktime = -1f;
	}	
	
	/// <summary>
	/// Reverses for 2.75 s instead of 0.75 s; Update starts it when neither steer flag is set, so
	/// the car was pointing within 0.2 of its waypoint.
	/// </summary>
	IEnumerator ReverseCentre ()
	{
		panic = false;
		Reverseie = true;
		engineTorque = originalpower;
		GetComponent<WaypointProgressTrackerBanger>().enabled = false;
		Navigate = false;
		verticalInput = -4f;
		horizontalInput = 0f;
		yield return new WaitForSeconds (2.75f);
		Reverseie = false;
		verticalInput = 4f;
		yield return new WaitForSeconds (0.55f);
		GetComponent<WaypointProgressTrackerBanger>().enabled = true;
		Navigate = true;
		yield return new WaitForSeconds (0.5f);
		stucktime = -1f;
	}
	
	void Update () 
	{
		// On nz cars, wall contact raises linear drag from 0.1 to 0.9.
		if (wallriding && nz)
		{
			GetComponent<Rigidbody>().drag = 0.9f;
		}
		
		if (!wallriding && nz)
		{
			GetComponent<Rigidbody>().drag = 0.1f;
		}
		// In the start zone the throttle and the small random left steer replace navigation's
		// steering, and navigation skips its own horizontal update while turnleft is set.
		if (turnleft && start)
		{
			verticalInput = verticallevel;
			horizontalInput = randomleft;
		}
		
		// Heavy damage stalls the car: the engine flag drops and the block below cuts torque and
		// counts time.
		if (hits>150)
		{
			engine = false;
			steeringSensitivity = 0f;
			verticalInput = -0.1f;
		}
		
		if (!engine)
		{
			enginetime = enginetime + Time.deltaTime;
			engineTorque = 0f;
			
			// After 3 s the engine restarts at originalpower with a steering sensitivity of 50,
			// not the inspector value.
			if (enginetime > 3f)
			{
				engineTorque = originalpower;
				engine = true;
				enginetime = 0f;
				steeringSensitivity = 50f;
			}
		}
		
		
		if (Navigate)
		{
			
			NavigateTowardsWaypoint ();
		}
		
		
		// Update and FixedUpdate both keep speed in mph.
		if (speed < 3f)
		{
			stucktime = stucktime + Time.deltaTime;
		}
		
		else
		{
			stucktime = 0f;
		}
		
		// Stuck recovery waits 20 s after level load so the grid start does not count as stuck.
		// The steering flags pick the recovery direction. Navigate stays off until a recovery
		// ends, so only one runs at a time.
		if (stucktime > 0.75f && Time.timeSinceLevelLoad>20f && maxsteer1 && !finished && !start && engine && Navigate)
		{
			
			
			Navigate = false;
			StartCoroutine(ReverseLeft());
		}
		
		if (stucktime > 0.75f && Time.timeSinceLevelLoad>20f && maxsteer2 && !finished && !start && engine && Navigate)
		{
			Navigate = false;
			
			StartCoroutine(ReverseRight());
		}	
		if (stucktime > 0.75f && Time.timeSinceLevelLoad>20f && !maxsteer1 && !maxsteer2 && !finished && !start && engine && Navigate)
		{
			
			Navigate = false;
			StartCoroutine(ReverseCentre());
		}	
		
		
		// The panic check runs after this one and wins when both apply. FixedUpdate sets panic
		// whenever rollingstart is on, so during a rolling start the torque stays at rollingpower
		// at any speed; otherwise panic from steering at or beyond 0.7 cuts torque to rollingpower
		// only above 20 mph.
		if (rollingstart)
		{
			engineTorque = rollingpower;
		}
		else if (!rollingstart && engine)
		{
			engineTorque = originalpower;
		}
		
		if (panic && speed > 20f && engine)	
		{
			engineTorque = rollingpower;
		}
		
		else if (!panic && engine)
		{
			engineTorque = originalpower;
		}	
		
		
		// Once finished, navigation stops and drag rises until the car is under 2 mph, after which
		// its torque and restore value are zeroed.
		if (finished && speed > 2f)
		{
			waiting.SetActive(true);
			GetComponent<Rigidbody>().drag = 0.6f;
			Navigate = false;
			steeringSensitivity = 10f;
		}
		
		
		if (speed<2f && finished)
		{
			engineTorque = 0f;
			originalpower = 0f;
		}	
		// ****************** Main *************************************************
		if (Navigate)
		{
			// Second navigation pass of the frame. speed and the mph text are refreshed only here,
			// so the readout holds its last value while Navigate is off, though FixedUpdate keeps
			// speed current.
			NavigateTowardsWaypoint ();
			if(playerRigidbody != null)
			{
				speed = playerRigidbody.velocity.magnitude * 2.237f;
			}
			
			// *********************   MPH Display   ****************************************************
			if(mphText != null)
			{
				mphText.text = speed.ToString("F0") + " MPH";
			}
		}
		
		
		// Coast-down whenever navigation is off outside reversing and the start zone: tracker off,
		// a fixed -0.25 steer, heavy drag and cornerspeed 0, light reverse throttle above 5 mph
		// and zero torque below 1 mph.
		if (!Navigate && !Reverseie && !start)
		{
			GetComponent<WaypointProgressTrackerBanger>().enabled = false;
			horizontalInput = -0.25f;
			GetComponent<Rigidbody>().drag = 0.6f;	
			cornerspeed = 0f;
			if (speed>5f)
			{
				engineTorque = 50;
				verticalInput = -0.3f;
				frontRightWheel.motorTorque = 0f;
				frontLeftWheel.motorTorque = 0f;
				rearRightWheel.motorTorque = 0f;
				rearLeftWheel.motorTorque = 0f;
			}
			
			if (speed<1f)
			{
				engineTorque = 0f;
				verticalInput = 0f;
				frontRightWheel.motorTorque = 0f;
				frontLeftWheel.motorTorque = 0f;
				rearRightWheel.motorTorque = 0f;
				rearLeftWheel.motorTorque = 0f;
			}		
		}
	}
	
	void FixedUpdate () 
	{
		// The downforce coefficient follows the previous step's mph: 50 mph gives 1, and at that
		// speed (about 22.4 m/s) ApplyDownForce pushes down with about 500.
		downForce = speed / 50;
		// panic is true during a rolling start or whenever the steering is at or beyond 0.7 in
		// either direction.
		if (!rollingstart && horizontalInput > -0.7f && horizontalInput < 0.7f)
		{		
			panic = false;
		}	
		
		else
		{
			panic = true;		
		}
		
		if (shale && horizontalInput > 0.2)
		{
			GetComponent<Rigidbody>().AddTorque(transform.up *oppolockpower);
		}
		
		
		// A hard left above 20 mph outside a "FollowIn" zone swaps the throttle for understeer in
		// this physics step; navigation writes verticallevel back in the next Update.
		if (horizontalInput < -0.5 && !FollowIn && speed > 20f)
		{
			verticalInput = understeer;
		}	
		
		if (!brakeInput)
		{
			brake = false;
		}	
		// At exactly cornerspeed neither check matches, so brake keeps its previous value.
		if (brakeInput && speed < cornerspeed)
		{
			brake = false;
		}	
		
		if (brakeInput && speed > cornerspeed)
		{
			brake = true;
		}	
		
		
		// Right & Left Steering of Front Wheel Colliders; while braking the rear wheels keep the
		// brake torque that NavigateTowardsWaypoint set.
		if (!brake)
		{
			rearLeftWheel.motorTorque = engineTorque * verticalInput * 10f;
			rearRightWheel.motorTorque = engineTorque * verticalInput * 10f;
		}
		speed = GetComponent<Rigidbody>().velocity.magnitude * 2.237f;
		frontLeftWheel.steerAngle =  steeringSensitivity * horizontalInput;
		frontRightWheel.steerAngle = steeringSensitivity * horizontalInput;
		ApplyDownForce();
	}
	
	private void ApplyDownForce()
	{	
		force = downForce * playerRigidbody.velocity.sqrMagnitude;
		playerRigidbody.AddForceAtPosition(force * -thisTransform.up, thisTransform.position);
	}
	
	void NavigateTowardsWaypoint()
	{   
		// The target is flattened to the car's height and taken into local space; the steering
		// ratio below is x over distance, between -1 and 1.
		RelativeWaypointPosition = transform.InverseTransformPoint(new Vector3(target.position.x,transform.position.y,target.position.z));
		if (!turnleft)
		{
			horizontalInput = RelativeWaypointPosition.x / RelativeWaypointPosition.magnitude;
		}
		
		if (Mathf.Abs(horizontalInput)>1.9f && !FollowIn && !finished)
		{
			verticalInput = verticallevel;
		}
		
		if(speed<15f && !Reverseie && Navigate && !finished)
		{
			verticalInput = verticallevel;
		}
		// Outside nz mode, push follows race state: push1 before 240 s with impact under 2, and
		// push2 with impact over 2 or after 240 s. At impact exactly 2, or at exactly 240 s, push
		// is left unchanged.
		if (Time.timeSinceLevelLoad<240 && impact<2 && !nz)
		{
			push = push1;			
		}
		
		if (Time.timeSinceLevelLoad<240 && impact>2 && !nz)
		{
			push = push2;			
		}	
		
		if (Time.timeSinceLevelLoad>240 && !nz)
		{
			push = push2;			
		}	
		
		if(speed<15f)
		{
			verticalInput = verticallevel;
		}
		
		if(speed>999f)
		{
			verticalInput = 0f;
		}
		
		
		// Steering beyond 0.2 sets maxsteer1 for positive input or maxsteer2 for negative input,
		// which pick the stuck-recovery coroutine; every branch leaves verticalInput at
		// verticallevel.
		if(horizontalInput>0.2f)
		{
			maxsteer1 = true;
			
			verticalInput = verticallevel;
			
		}
		
		
		else
		{
			
			maxsteer1=false;
			verticalInput= verticallevel;
		}
		if(horizontalInput<-0.2f)
		{
			maxsteer2 = true;
			
			verticalInput = verticallevel;
		}
		
		
		else
		{
			maxsteer2=false;
			verticalInput = verticallevel;
		}
		
		if (shale)
		{	
			
			
			// Braking drives the wheels with motor torque rather than brake torque. Outside
			// "FollowIn" the throttle is -1, so frontrightbrake 300 gives -300; inside, push is
			// used instead.
			if(brake)
			{
				if(!FollowIn)
				{
					verticalInput=-1f;
				}
				
				if(FollowIn)
				{
					verticalInput= push;				
				}
				
				frontRightWheel.motorTorque = frontrightbrake * verticalInput;
				frontLeftWheel.motorTorque = frontleftbrake * verticalInput;
				rearLeftWheel.motorTorque = rearleftbrake * verticalInput;
				rearRightWheel.motorTorque = rearrightbrake * verticalInput;
			}
			
			else
			{
				brake = false;
				frontRightWheel.motorTorque = 0;
				frontLeftWheel.motorTorque = 0;
				rearLeftWheel.motorTorque = engineTorque * verticalInput * 10f;
				rearRightWheel.motorTorque = engineTorque * verticalInput * 10f;
			}
		}
		
		
		if (!shale)
		{
			if(brake)
			{
				if(!FollowIn)
				{
					verticalInput=-1f;
				}
				
				if(FollowIn)
				{
					verticalInput= push;				
				}
				
				// On tarmac the front wheels use a fixed 1000 instead of the per-wheel front
				// values.
				frontRightWheel.motorTorque = 1000f * verticalInput;
				frontLeftWheel.motorTorque = 1000f * verticalInput;
				rearLeftWheel.motorTorque = rearleftbrake * verticalInput;
				rearRightWheel.motorTorque = rearrightbrake * verticalInput;
			}
			
			else
			{
				brake = false;
				frontRightWheel.motorTorque = 0;
				frontLeftWheel.motorTorque = 0;
				rearLeftWheel.motorTorque = engineTorque * verticalInput * 10f;
				rearRightWheel.motorTorque = engineTorque * verticalInput * 10f;
			}
		}		
	}
	
	void OnTriggerStay(Collider other) 
	{
		// Each tag is tested separately on every physics step spent inside the trigger.
		if (other.GetComponent<Collider>().tag == "Brake")
		{
			brakeInput = true;
		}
		
		
		// A "caution" zone holds the throttle at the difficulty level and raises drag to 0.6 until
		// exit resets it.
		if (other.GetComponent<Collider>().tag == "caution")
		{
			verticalInput = verticallevel;
			GetComponent<Rigidbody>().drag = 0.6f;
		}
		
		if (other.GetComponent<Collider>().tag == "start")
		{
			
			turnleft = true;
		}
		
		
		
	}
	
	void OnTriggerExit(Collider other) 
	{
		
		// Leaving any trigger, whatever its tag, resets every zone flag, restores cornerspeed from
		// recover and returns drag to the mode's cruising value, 0.05 or 0.1.
		turnleft = false;
		start = false;
		cornerspeed = recover;
		brakeInput = false;
		FollowIn = false;
		if (!nz)
		{
			GetComponent<Rigidbody>().drag = 0.05f;	 
		}
		
		if (nz)
		{
			GetComponent<Rigidbody>().drag = 0.1f;
		}
	}	
	
	
	
	
	void OnTriggerEnter(Collider other) 
	{
		if (other.GetComponent<Collider>().tag == "FollowIn")
		{
			FollowIn = true;
			if (engine)
			{
				// Adds push once on entry; Update reassigns engineTorque every frame while the
				// engine runs.
				engineTorque = engineTorque + push;
			}
			
		}	
		
		
		if (other.GetComponent<Collider>().tag == "startrace")
		{
			// The rolling start ends at the "startrace" line only if the car is navigating.
			if (Navigate)
			{
				rollingstart = false;
			}
		}	
		
	}
	
	
	
	
	
	
	
	void OnCollisionEnter (Collision otherCollider)
	{
		// Counts every collision enter, at any speed, toward the damage limit checked in Update.
		hits = hits + 1;
		float speedCollision;
		
		speedCollision = otherCollider.relativeVelocity.magnitude;
		
		// Relative speed is in world units per second. Above 20 a random clip from
		// bighitloonSounds plays, so the array needs at least one clip; the integer Random.Range
		// excludes its upper bound, which keeps the index in range.
		if (speedCollision > 20.0f)
		{	
			whichCue = Random.Range(0, bighitloonSounds.Length);
			bighitloon.PlayOneShot(bighitloonSounds[whichCue]);
		}
		
		// Only "Wall" contacts set wallriding, but leaving any collision clears it.
		if(otherCollider.transform.gameObject.tag == "Wall")
		{
			wallriding = true;		
		}
		
	}
	
	void OnCollisionExit (Collision collisionInfo)
	{	
		wallriding = false;
	}
}
