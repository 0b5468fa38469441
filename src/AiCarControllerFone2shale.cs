/*
 * Drives a wheel-collider car toward a target transform without player input. Start tunes the
 * rigidbody and the four wheel colliders once. Each Update steers and throttles through
 * NavigateTowardsWaypoint and refreshes the mph readout. Each FixedUpdate turns the resulting
 * horizontalInput and verticalInput into front steer angles, rear motor torque and a
 * speed-dependent downforce. Trigger volumes tagged "Brake" and "FollowIn" change the braking
 * state that the navigation step reads, and leaving any trigger restores it.
 */
using UnityEngine;
using UnityEngine.UI;


[RequireComponent(typeof(Rigidbody))]
public class AiCarControllerFone2shale : MonoBehaviour
{
	[Space (10)]
	[Header("Current Vehicle Wheel Colliders")]
	public WheelCollider frontLeftWheel;
	public WheelCollider frontRightWheel;
	public WheelCollider rearLeftWheel;
	public WheelCollider rearRightWheel;
	/// <summary>
	/// Last downforce magnitude, recomputed each physics step from downForce and the squared
	/// velocity.
	/// </summary>
	float force;
	/// <summary>
	/// Speed in miles per hour, written by both Update and FixedUpdate; the navigation thresholds
	/// (15, 999 and cornerspeed) are compared against it in mph.
	/// </summary>
	public float speed;
	public float crash;
	/// <summary>
	/// Copy of the starting cornerspeed, used to restore it when the car leaves a trigger after a
	/// "FollowIn" zone has swapped in crash.
	/// </summary>
	float recover;
	public Text mphText;
	Rigidbody playerRigidbody;
	Transform thisTransform;
	public Transform centerOfMassTransform;
	/// <summary>
	/// horizontalInput comes from the waypoint direction and lies between -1 and 1; verticalInput
	/// ends each navigation pass at 0, 1 or -0.5.
	/// </summary>
	public float verticalInput, horizontalInput;
	public bool brakeInput, maxsteer1, maxsteer2;
	[Space (10)]
	public Vector3 RelativeWaypointPosition;
	public Transform target;
	public bool Brake;
	public bool FollowIn;
	
	[Space (10)]
	[Header("Car Performance Settings")]
	[Tooltip("Power of the Vehicle Engine")]
	public float engineTorque = 600.0f;               // Engine Torque
	public float brakingPower = 300.0f;               // Braking Power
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
	/// <summary>
	/// Scale of the retarding force pushed against transform.forward; it is multiplied by
	/// Time.deltaTime, so 300000 at a 0.02 s frame gives 6000 per unit of input.
	/// </summary>
	public float fakebrake = 300000.0f;
	public	float downForce = 3f;
	public float cornerspeed = 30f;    
	public float pressure = 1f;
	
	// Use this for initialization
	void Start () 
	{	
		recover = cornerspeed;	
		// Raises contact and joint solver accuracy for the whole scene's rigidbodies, not only
		// this car.
		Physics.defaultSolverIterations = 24;
		// Vehicle Thisform
		thisTransform = transform;
		
		// Vehicle Rigidbody
		playerRigidbody = GetComponent<Rigidbody>();
		
		// Find Center Of Mass Objects
		if(centerOfMassTransform != null)
		{ 
			// centerOfMass is in the rigidbody's local space, so the child's localPosition matches
			// it only when the marker is a direct child of the car.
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
		// JointSpring is a struct, so this one configured value is copied into each wheel's
		// suspensionSpring.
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
		
		// The forward curve peaks at slip 0.4 and falls to half grip at slip 0.8; the sideways
		// curve below peaks earlier, at 0.2, and keeps 0.75 of its grip past 0.5. Front and rear
		// curves share these shapes and differ only in stiffness.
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
		sFrictionrear.stiffness = rearSideGrip;
		
		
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
	
	// Update is called once per frame
	void Update () 
	{

		NavigateTowardsWaypoint ();
		if(playerRigidbody != null)
		{
			// Converts metres per second to miles per hour, e.g. 10 m/s gives 22.37, as FixedUpdate
			// does.
			speed = playerRigidbody.velocity.magnitude * 2.237f;
		}
		
		// *********************   MPH Display   ****************************************************
		if(mphText != null)
		{
			mphText.text = speed.ToString("F0") + " MPH";
		}

	}
	
	void FixedUpdate () 
	{
		// Right & Left Steering of Front Wheel Colliders
		rearLeftWheel.motorTorque = engineTorque * verticalInput * 10f;
		rearRightWheel.motorTorque = engineTorque * verticalInput * 10f;
		speed = GetComponent<Rigidbody>().velocity.magnitude * 2.237f;
		// Steering is proportional: a sensitivity of 20 and an input of 0.6 give a 12 degree steer
		// angle on both front wheels.
		frontLeftWheel.steerAngle =  steeringSensitivity * horizontalInput;
		frontRightWheel.steerAngle = steeringSensitivity * horizontalInput;
		ApplyDownForce();
	}

	private void ApplyDownForce()
	{	
		// Downforce grows with the square of speed: with downForce 2 at 20 m/s the push is 2 * 400
		// = 800 along the car's down axis. It is applied at the transform position rather than the
		// centre of mass, so an offset centre also adds a pitching or rolling torque.
		force = downForce * playerRigidbody.velocity.sqrMagnitude;
		playerRigidbody.AddForceAtPosition(force * -thisTransform.up, thisTransform.position);
	}

	void NavigateTowardsWaypoint()
	{
		// The target is projected to the car's own height before it is taken into local space, so
		// height differences do not affect steering.
		RelativeWaypointPosition = transform.InverseTransformPoint(new Vector3(target.position.x,transform.position.y,target.position.z));
		// Sine of the heading error: a waypoint at local (3, 0, 4) gives 3 / 5 = 0.6, a right
		// steer; negative values steer left.
		horizontalInput = RelativeWaypointPosition.x / RelativeWaypointPosition.magnitude;
		if (Mathf.Abs(horizontalInput)>0.9f && !FollowIn) 
		{
			verticalInput = 1f;
			// With the target nearly abeam (beyond 0.9), this pushes against forward motion each
			// frame, scaled by frame time, while the throttle is set to full.
			GetComponent<Rigidbody>().AddForce(transform.forward * Time.deltaTime * -fakebrake * verticalInput);
		}

		if(speed<15f)
		{
			verticalInput = 1f;
		}

		if(speed>999f)
		{
			verticalInput = 0f;
		}

		// The two sharp-steer checks run in order; the second one's else branch keeps the cut
		// throttle of a hard right turn.
		if(horizontalInput>0.8f)
		{
			maxsteer1 = true;
			// downForce is set to 2 in every branch, so after the first pass the inspector value
			// no longer applies.
			downForce = 2f;
			verticalInput=0f;
		}
		
		
		else
		{
			downForce = 2f;
			maxsteer1=false;
			verticalInput=1f;
		}
		if(horizontalInput<-0.8f)
		{
			maxsteer2 = true;
			downForce = 2f;
			verticalInput=0f;
		}
		
		
		else
		{
			downForce = 2f;
			maxsteer2=false;
			if (!maxsteer1)
			{
				verticalInput=1f;
			}
		}
		if(Brake && speed<cornerspeed)
		{
			Brake = false;
		}
		// Braking applies only outside a "FollowIn" zone and above cornerspeed; the reverse
		// throttle and a rearward push of fakebrake * 0.5 per second act together.
		if(brakeInput && !FollowIn && speed > cornerspeed)
		{		
			verticalInput=-0.5f;
			GetComponent<Rigidbody>().AddForce(transform.forward * Time.deltaTime * fakebrake * verticalInput);
		}		
	}

	void OnTriggerStay(Collider other) 
	{
		
		// Sets the flag on every physics step spent inside a "Brake" trigger; OnTriggerExit is the
		// only code here that clears it.
		if (other.GetComponent<Collider>().tag == "Brake")
		{
			brakeInput = true;
		}
		
	}

	void OnTriggerExit(Collider other) 
	{
		// Runs for any trigger the car leaves, whatever its tag, restoring cornerspeed and
		// clearing both zone flags.
		cornerspeed = recover;
		brakeInput = false;
		FollowIn = false;
	}	
	
	void OnTriggerEnter(Collider other) 
	{
		if (other.GetComponent<Collider>().tag == "FollowIn")
		{
			// Inside a "FollowIn" zone the corner speed is swapped for crash and braking is
			// cancelled, so the navigation brake test is skipped until exit.
			cornerspeed = crash;
			brakeInput = false;
			FollowIn = true;
			verticalInput = 0f;
		}
	}
}
