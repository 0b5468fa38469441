/*
 * Drives a player car on four WheelColliders. Start reads saved progress and settings from
 * PlayerPrefs and sets up suspension springs and tyre friction. Update turns input flags into
 * motor torque, steering input, audio, race-state flags and the speed and damage text. FixedUpdate
 * sets the steer angle from a speed-dependent sensitivity and adds downforce. Input arrives as
 * boolean flags, set either by the public button methods or by CheckInput's keyboard polling. The
 * mode flags bangers, loon, rebel and survivebool choose which rules apply, and in survival mode
 * fixedUpdateSurvival runs a countdown that ends the game when the car stays slow.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Start and several methods fetch the Rigidbody with GetComponent, so Unity adds one whenever this
/// component is attached.
/// </summary>
[RequireComponent(typeof(Rigidbody))]
public class CarController : MonoBehaviour
{
    [Header("Current Vehicle Wheel Colliders")]
    [Space(10)]
    public WheelCollider frontLeftWheel;
    public WheelCollider frontRightWheel;
    public WheelCollider rearLeftWheel;
    public WheelCollider rearRightWheel;
   



    [Header("Car Performance Settings")]
    [Tooltip("Power of the Vehicle Engine")]
    [Space(10)]
    public float engineTorque = 600.0f;
    [Tooltip("Input sensitivity for the sharpness of the steering")]
    public float steeringSensitivity = 20f;

    [Tooltip("Increase for longer suspension, vehicle will ride higher")]
    public float frontSuspHeight = 0.3f;
    public float rearSuspHeight = 0.3f;
    [Tooltip("Raise this value to tighten the suspension, Lower the value to loosen the suspension")]

    public float suspSpring = 35000.0f;
    [Tooltip("Raise this value to quicken the suspension response")]
    public float suspDamping = 1200.0f;

    public float suspTarget = 0.5f;

    /// <summary>
    /// Used as friction-curve stiffness in Start. The right wheels reuse the left wheels' curves,
    /// so each axle has a single setting.
    /// </summary>
    public float frontForwardGrip = 2.0f;
    public float frontSideGrip = 1.5f;
    public float rearForwardGrip = 2.0f;
    public float rearSideGrip = 1.65f;


    private float force;
    /// <summary>
    /// Multiplied by the squared velocity in metres per second, not by the mph speed.
    /// </summary>
    public float downForce = 3.0f;
    public float speed;

    /// <summary>
    /// While true, engine torque is held at rollingpower. It is cleared by a 13 second timer, the
    /// "startrace" trigger or the start of a survival run.
    /// </summary>
    public bool rollingstart = true;

    /// <summary>
    /// Replaced by 50 in Start when loon is set.
    /// </summary>
    public float rollingpower = 52f;


    public Text mphText;
    private Rigidbody playerRigidbody;
    private Transform thisTransform;
    public Transform centerOfMassTransform;
    [Header("Vertical / Horizontal Inputs")]
    [Space(10)]
    public float verticalInput;
    public float horizontalInput;
    public bool steerright1;
    public bool steerleft1;
    public bool brakeInput;
    public bool accelerate;
    public bool reverse;
    [Space(10)]
    public bool finished;
    /// <summary>
    /// Torque restored when a contact ends and when the car is not following. Finishing sets it to
    /// 0, so those restores keep the car stopped.
    /// </summary>
    public float originalpower;
   

    [Header("Damage Levels")]
    [Space(10)]
    public bool damage;
    public int damagelevel1;
    public int damagelevel2;
    public int damagelevel3;
    public int damagelevel4;
    public float carhealth;
    /// <summary>
    /// A saved value of 1 turns damage on and 2 turns it off; any other value leaves the inspector
    /// setting.
    /// </summary>
    public float damagenumber;
    public int damageMode = -1;

    [Header("All Game Objects")]
    [Space(10)]
    public GameObject yellowflag;
    public GameObject greenflag;
    public GameObject greensound;
    public AudioSource wheelSlipAudio;
    public GameObject skid;
    public AudioSource BrakeAudio;
    public WheelCollider wheelCollider;
    public float slideSpeed;
    public WheelHit correspondingGroundHit;
    public AudioSource scrapeAudio;
    public AudioSource failAudio;
    public GameObject cameraswap;
    public GameObject night;
    public GameObject day;

    [Space(10)]
    public float steerWheelAngle;
    public Transform steerWheel;
    public float steerWheelRotateFactor = 1.0f;
    public float steerAngle;
    float oldAngle;
    float newAngle;
    float timer;
    float angleChangeTimer;
    float steerwheelOffset;
    int i;
    Quaternion rot;




    public bool wrecked;
    public bool addwrecked;
    public int wreckedC;
    public float AngularDrag;
    public Text Angular;
    public bool tarmac;
    public bool shale;
    public float RWP;
    public float wf;

    public int racesstarted;
    public int raceswon;
    public int topdogstarted;

    public bool damageset;
    public bool worldfinal;

    public float time;
    public float timeloon;

    public bool letdadwin;
    public bool followin;

    public Text damagetext;

    /// <summary>
    /// Seconds a slow survival car may stay below 10 mph before the game ends; reset to 5 once it
    /// goes faster.
    /// </summary>
    public float trapped = 5;
    [Header("Survival Game Objects")]
    [Space(10)]
    public int ScoreSurvivalA;
    public float scoresurvialtopscore;
    public bool gameover;
    public bool gamestarted;
    public float besttime;
    public bool inplay;
    public bool bangers = true;

    public float gametime;
    public bool survivebool;

    public Text trappedtext;
    public Text survivedtext;
    public Text totaltimetext;
    public float survived;
    public float survivedtime;

    public bool ki;
    public bool be;
    public bool st;

    public float squeal;

    [Header("Survival Game Objects")]
    [Space(10)]
    public Camera gameoverC;
    public GameObject restartsurvive;
    public GameObject menu;
    public Camera top;
    public Camera chase;
    public Camera rc;
    public Camera cock;

    public bool keys;
    public bool rebel;
    public bool loon;

    /// <summary>
    /// Count of hard wall hits; the damage text and the wreck threshold are both computed from it.
    /// </summary>
    public int loondamage;
    public bool wallriding;
    public bool floor;

    public GameObject waiting;
    public GameObject eorposition;
    public float timeafterfinish;

    /// <summary>
    /// The hit count above which the car wrecks, paired with multiplierread, the percentage shown
    /// per hit; their product is about 100.
    /// </summary>
    public int multiplier;
    public float multiplierread;
    /// <summary>
    /// Relative collision speed in m/s above which a wall hit counts toward loondamage.
    /// </summary>
    public float registerhits = 16f;
    public float level;
    public bool extrahelp;
    /// <summary>
    /// The button methods set the same flags that CheckInput sets from the keyboard, so a key
    /// release also clears a flag that a button set, and the reverse.
    /// </summary>
    public void steerright()
    {
        steerright1 = true;
    }
  


    public void steerleft()
    {
        steerleft1 = true;
    }
   


    public void nosteerleft()
    {
        steerleft1 = false;
    }
  


    public void nosteerright()
    {
        steerright1 = false;

    }
   


    public void brake()
    {
        brakeInput = true;
    }
   


    public void nobrake()
    {
        brakeInput = false;
    }
  


    public void accel()
    {
        accelerate = true;
    }
  


    public void noaccel()
    {
        accelerate = false;
    }

    /// <summary>
    /// Keeps the steering wheel's rest rotation, so Update can apply each angle on top of it
    /// instead of adding rotations together.
    /// </summary>
    void Awake()
    {
       
        rot = steerWheel.transform.localRotation;
    }


    void Start()
    {
        // Reads "level" whether it was saved as a float or an int, and falls back to 0.
        level = PlayerPrefs.GetFloat("level", PlayerPrefs.GetInt("level", 0));
        if (level == 1)
        {
            multiplier = 40;
            multiplierread = 2.5f;
        }
        if (level == 2)
        {
            multiplier = 30;
            multiplierread = 3.3f;
        }
        // Level 1 wrecks after 40 hits at 2.5% each, level 2 after 30 at 3.3%, and levels 3, 4 or
        // 0 after 20 at 5%. Any other level keeps the inspector values.
        if (level == 3 || level == 0)
        {
            multiplier = 20;
            multiplierread = 5f;
        }
        if (level == 4 || level == 0)
        {
            multiplier = 20;
            multiplierread = 5f;
        }

        // Starting at 1 gives the first Update full throttle before the input flags reset it.
        verticalInput = 1;

        keys = true;
        squeal = PlayerPrefs.GetFloat("squeal", 1);
        // Survival runs restore the last score and the best time of whichever map flag (ki, be or
        // st) is set.
        if (survivebool)
        {
            restartsurvive.SetActive(false);
            damagenumber = PlayerPrefs.GetFloat("damage", damagenumber);
            gametime = PlayerPrefs.GetFloat("ScoreSurvival", gametime);
            if (ki)
            {
                besttime = PlayerPrefs.GetFloat("besttimeki", besttime);
            }
            if (be)
            {
                besttime = PlayerPrefs.GetFloat("besttimebe", besttime);
            }
            if (st)
            {
                besttime = PlayerPrefs.GetFloat("besttimest", besttime);
            }
            totaltimetext.text = besttime.ToString("F0");
        }
        
        topdogstarted = PlayerPrefs.GetInt("tds", 0);
        raceswon = PlayerPrefs.GetInt("rw", 0);
        racesstarted = PlayerPrefs.GetInt("rs", 0);
        if (racesstarted > 0 && survivebool == false)
        {
            // Integer arithmetic: 3 wins from 7 starts gives 42, not 42.86. With no starts, or in
            // survival mode, the value is 100.
            RWP = 100 * raceswon / racesstarted;
        }
        else { RWP = 100; }


        if (loon)
        {
            rollingpower = 50;
        }
        wreckedC = PlayerPrefs.GetInt("wrecked", 0);
        damagenumber = PlayerPrefs.GetFloat("damage", damagenumber);
        if (damagenumber == 1)
        {
            damage = true;
        }
        if (damagenumber == 2)
        {
            damage = false;
        }
        // This is a global physics setting, not a per-car one.
        Physics.defaultSolverIterations = 24;
        thisTransform = GetComponent<Transform>();
        playerRigidbody = GetComponent<Rigidbody>();
        // The Rigidbody's centre of mass is taken from the marker's local position, so the marker
        // must be a direct child for the value to match.
        if (centerOfMassTransform != null)
        {
            playerRigidbody.centerOfMass = centerOfMassTransform.transform.localPosition;
        }
        else if (centerOfMassTransform == null)
        {
            Debug.LogError("You need to find the Center Of Mass object and assign it to the CarController.cs script");
        }

        frontLeftWheel.suspensionDistance = frontSuspHeight;
        frontRightWheel.suspensionDistance = frontSuspHeight;
        rearLeftWheel.suspensionDistance = rearSuspHeight;
        rearRightWheel.suspensionDistance = rearSuspHeight;

        // JointSpring is a struct, so each spring is built in full and then assigned, because the
        // wheel property hands back a copy.
        JointSpring frontLeftSpring = new JointSpring();
        frontLeftSpring.damper = suspDamping;
        frontLeftSpring.spring = suspSpring;
        frontLeftSpring.targetPosition = suspTarget;

        JointSpring frontRightSpring = new JointSpring();
        frontRightSpring.damper = suspDamping;
        frontRightSpring.spring = suspSpring;
        frontRightSpring.targetPosition = suspTarget;

        JointSpring rearLeftSpring = new JointSpring();
        rearLeftSpring.damper = suspDamping;
        rearLeftSpring.spring = suspSpring;
        rearLeftSpring.targetPosition = suspTarget;

        JointSpring rearRightSpring = new JointSpring();
        rearRightSpring.damper = suspDamping;
        rearRightSpring.spring = suspSpring;
        rearRightSpring.targetPosition = suspTarget;

        frontLeftWheel.suspensionSpring = frontLeftSpring;
        frontRightWheel.suspensionSpring = frontRightSpring;
        rearLeftWheel.suspensionSpring = rearLeftSpring;
        rearRightWheel.suspensionSpring = rearRightSpring;

        // Grip peaks at the extremum slip and settles at the asymptote. Sideways grip peaks early,
        // at slip 0.2, and keeps 0.75 of its peak; forward grip peaks at 0.4 and keeps 0.5.
        WheelFrictionCurve frontLeftSidewaysFriction = new WheelFrictionCurve();
        WheelFrictionCurve frontLeftForwardFriction = new WheelFrictionCurve();
        WheelFrictionCurve rearLeftForwardFriction = new WheelFrictionCurve();
        WheelFrictionCurve rearLeftSidewaysFriction = new WheelFrictionCurve();

        frontLeftForwardFriction.extremumSlip = 0.4f;
        frontLeftForwardFriction.extremumValue = 1.0f;
        frontLeftForwardFriction.asymptoteSlip = 0.8f;
        frontLeftForwardFriction.asymptoteValue = 0.5f;

        frontLeftSidewaysFriction.extremumSlip = 0.2f;
        frontLeftSidewaysFriction.extremumValue = 1.0f;
        frontLeftSidewaysFriction.asymptoteSlip = 0.5f;
        frontLeftSidewaysFriction.asymptoteValue = 0.75f;

        rearLeftForwardFriction.extremumSlip = 0.4f;
        rearLeftForwardFriction.extremumValue = 1.0f;
        rearLeftForwardFriction.asymptoteSlip = 0.8f;
        rearLeftForwardFriction.asymptoteValue = 0.5f;

        rearLeftSidewaysFriction.extremumSlip = 0.2f;
        rearLeftSidewaysFriction.extremumValue = 1.0f;
        rearLeftSidewaysFriction.asymptoteSlip = 0.5f;
        rearLeftSidewaysFriction.asymptoteValue = 0.75f;

        frontLeftForwardFriction.stiffness = frontForwardGrip;
        frontLeftSidewaysFriction.stiffness = frontSideGrip;
        rearLeftForwardFriction.stiffness = rearForwardGrip;
        rearLeftSidewaysFriction.stiffness = rearSideGrip;

        // WheelFrictionCurve is a struct, so each wheel receives its own copy of the left wheel's
        // curve.
        frontLeftWheel.forwardFriction = frontLeftForwardFriction;
        frontLeftWheel.sidewaysFriction = frontLeftSidewaysFriction;
        frontRightWheel.forwardFriction = frontLeftForwardFriction;
        frontRightWheel.sidewaysFriction = frontLeftSidewaysFriction;

        rearLeftWheel.forwardFriction = rearLeftForwardFriction;
        rearLeftWheel.sidewaysFriction = rearLeftSidewaysFriction;
        rearRightWheel.forwardFriction = rearLeftForwardFriction;
        rearRightWheel.sidewaysFriction = rearLeftSidewaysFriction;

    }

    void Update()
    {
        // The percentage appears only from the sixth hit; at level 3, six hits show 30%.
        if (loondamage > 5)
        {
            damagetext.text = (loondamage * multiplierread).ToString ("G7") + "%";
        }
        else
        {
            damagetext.text = string.Empty;
        }

        // This uses the verticalInput left from the previous frame, because the input flags are
        // turned into verticalInput further down.
        frontLeftWheel.motorTorque = engineTorque * verticalInput * 10;
        frontRightWheel.motorTorque = engineTorque * verticalInput * 10;

        // At level 1 the 41st counted hit wrecks the car, which zeroes engineTorque and locks the
        // text at 100%.
        if (loondamage > multiplier)
        {
            damagetext.text = "100%";
            engineTorque = 0;
            wrecked = true;
        }

        // In loon mode drag rises to 0.6 while touching a wall; setPlayerCarDrag leaves that value
        // in place unless the car is reversing.
        if (wallriding && loon)
        {
            GetComponent<Rigidbody>().drag = 0.6f;
        }
        if (!wallriding && loon)
        {
            GetComponent<Rigidbody>().drag = 0.05f;
        }


        // When both steer flags are true, none of these branches runs and horizontalInput keeps
        // its last value.
        if (steerright1 == false && steerleft1 == false)
        {
            horizontalInput = 0.0f;
        }
        if (steerright1 == true && steerleft1 == false)
        {
            horizontalInput = 1.0f;
            steerleft1 = false;
        }
        if (steerright1 == false && steerleft1 == true)
        {
            horizontalInput = -1.0f;
            steerright1 = false;
        }

        // Braking changes verticalInput only in loon mode. A saved squeal of 1 enables the brake
        // sound above 20 mph.
        if (brakeInput == true)
        {

            if (loon)
            {
                verticalInput = -0.75f;
            }

            if (squeal == 1f)
            {
                if (speed > 20 && !BrakeAudio.isPlaying)
                {
                    BrakeAudio.Play();
                }
            }
        }
        if (brakeInput == false && accelerate == false)
        {
            verticalInput = 0.0f;
            if (squeal == 1f)
            {
                BrakeAudio.Stop();
            }
        }
        if (accelerate == true)
        {
            verticalInput = 1.0f;
            if (squeal == 1f)
            {
                BrakeAudio.Stop();
            }
        }

        // On wf 1 or 3, and separately in loon mode, the rolling start ends after 13 seconds;
        // otherwise the timer is held at 0.
        if (wf == 1 || wf == 3)
        {
            time = time + Time.deltaTime;
            if (time > 13)
            {
                rollingstart = false;
            }
        }
        else { time = 0; }

        if (loon)
        {
            timeloon = timeloon + Time.deltaTime;
            if (timeloon > 13f)
            {
                rollingstart = false;
            }
        }
        else { timeloon = 0; }

        // Skid marks depend on the sideways slip of the single wheelCollider field, not on the
        // four driving wheels.
        wheelCollider.GetGroundHit(out correspondingGroundHit);
        slideSpeed = Mathf.Abs(correspondingGroundHit.sidewaysSlip);

        if (slideSpeed > 0.1f)
        {
            skid.SetActive(true);
        }
        else
        {
            skid.SetActive(false);
        }

        // Start sets keys to true, so the keyboard is polled every frame alongside the button
        // methods.
        if (keys)
        {
            CheckInput();
        }


        // This overrides the motor torque set above on every frame. addwrecked makes the sound,
        // the wreck count and the save happen once.
        if (wrecked && finished == false)
        {
            frontLeftWheel.motorTorque = engineTorque * 0;
            frontRightWheel.motorTorque = engineTorque * 0;
           
            if (addwrecked == false)
            {
                damagetext.text = "100 %";
                failAudio.Play();
                eorposition.SetActive(false);
                wreckedC = wreckedC + 1;
                PlayerPrefs.SetInt("wrecked", wreckedC);
                PlayerPrefs.Save();
                addwrecked = true;
            }
        }


        // During the rolling start, full throttle gives 52 * 10 = 520 on each front wheel.
        if (rollingstart)
        {
            if(survivebool == false)
            {
                yellowflag.SetActive(true);
            }
           
            engineTorque = rollingpower;
        }
        else
        {

            // Reverse is entered only when the car is almost stopped, below 3 mph, with loon's
            // brake value of -0.75, and is left at full throttle.
            if (speed < 3 && verticalInput == -0.75f)
            {
                reverse = true;
            }
            if (verticalInput == 1)
            {
                reverse = false;
            }
        }
        setPlayerCarDrag(reverse);

        if (finished == false && rollingstart == false)
        {
            yellowflag.SetActive(false);
            greensound.SetActive(true);
        }

        // A finished car is stopped each frame. In loon mode, the waiting object stays active
        // until timeafterfinish drops below zero.
        if (finished)
        {
            frontLeftWheel.motorTorque = engineTorque * 0;
            frontRightWheel.motorTorque = engineTorque * 0;
            engineTorque = 0;
            originalpower = 0;
            verticalInput = 0;

            if (loon)
            {
                waiting.SetActive(true);
                timeafterfinish = timeafterfinish - Time.deltaTime;
                if (timeafterfinish < 0)
                {
                    waiting.SetActive(false);
                }
            }
        }

        if (playerRigidbody != null)
        {
            // Converts metres per second to miles per hour (2.237 per m/s), e.g. 10 m/s shows as
            // 22 MPH, as FixedUpdate does.
            speed = playerRigidbody.velocity.magnitude * 2.237f;
        }
        if (mphText != null)
        {
            mphText.text = speed.ToString("F0") + " MPH";
        }
        float desiredAngle = Mathf.Lerp(10, 10, 110);
        if (horizontalInput == 1.0f)
        {
            desiredAngle = 60;
        }
        if (horizontalInput == -1.0f)
        {
            desiredAngle = -60;
        }
        if (horizontalInput == 0.0f)
        {
            desiredAngle = 0f;
        }

         // oldAngle is set to newAngle just below, so the check that follows always resets timer.
         // Each frame therefore covers deltaTime*10 of the remaining gap, about a sixth at 60 fps,
         // which eases the wheel toward ±60 degrees.
         timer += Time.deltaTime*10;

       
        newAngle = Mathf.Lerp(oldAngle, desiredAngle,timer);
       

        
        steerWheelAngle = newAngle;
        // Rotates about local Y relative to the rest pose stored in Awake.
        steerWheel.transform.localRotation = rot * Quaternion.Euler(new Vector3(0, steerWheelAngle, 0));

        

        oldAngle = steerWheelAngle;

        if(oldAngle == newAngle)
        {
            timer = 0;
        }

        angleChangeTimer -= Time.deltaTime;

    }

    /// <summary>
    /// Key events fire only on the frame of a press or a release, so each flag keeps its value
    /// between them.
    /// </summary>
    void CheckInput()
    {
        if (Input.GetKeyDown("w"))
        {
            accelerate = true;
        }
        if (Input.GetKeyUp("w"))
        {
            accelerate = false;
        }
        if (Input.GetKeyDown("s"))
        {
            brakeInput = true;
        }
        if (Input.GetKeyUp("s"))
        {
            brakeInput = false;
        }
        if (Input.GetKeyDown("right"))
        {
            steerright1 = true;
        }
        if (Input.GetKeyUp("right"))
        {
            steerright1 = false;
        }

        if (Input.GetKeyDown("left"))
        {
            steerleft1 = true;


        }
        if (Input.GetKeyUp("left"))
        {
            steerleft1 = false;

        }
    }

   


    void FixedUpdate()
    {
       
        // Steering left while sliding adds a negative yaw torque around the car's up axis: 5000 on
        // shale, and 7500 on tarmac but only with the throttle off.
        if (horizontalInput == -1.0f && slideSpeed > 0.5 && shale)
        {
            extrahelp = true;
            GetComponent<Rigidbody>().AddTorque(transform.up * -5000f);
        }
        else { extrahelp = false; }

        if (horizontalInput == -1.0f && verticalInput == 0.0f && slideSpeed > 0.5 && tarmac)
        {
            {
                extrahelp = true;
                GetComponent<Rigidbody>().AddTorque(transform.up * -7500f);
            }
        }
        else { extrahelp = false; }
        // This runs every physics step after the rolling start. Following limits torque to 60,
        // which is 600 per wheel; otherwise torque returns to originalpower.
        if (followin && !rollingstart)
        {
            engineTorque = 60;

        }
        if (followin == false && !rollingstart)
        {
            engineTorque = originalpower;
        }

        if (survivebool)
        {
            fixedUpdateSurvival();
        }

       
        // At 40 mph, 800/speed gives 20, and at 100 mph it gives 8. At zero speed the float
        // division gives infinity, which the caps below cut to 40 or 20.
        if(bangers)
        {
            steeringSensitivity = 800f / speed;
        }

        if(loon)
        {
            steeringSensitivity = 800f / speed;
        }

        // At 30 mph, 300/30 + 10 gives 20; the result is held between 15 and 30.
        if (rebel)
        {
            steeringSensitivity = 300f/speed + 10;
            if (steeringSensitivity > 30)
            {
                steeringSensitivity = 30;
            }
            if(steeringSensitivity < 15)
            {
                steeringSensitivity = 15;
            }
        }

        // Below 20 mph after the rolling start there is only an upper cap of 40. Otherwise the
        // value is held between 7 and 20, so rebel cars end up between 15 and 20.
        if (speed < 20 && !rollingstart)
        {
            if(steeringSensitivity > 40)
            {
                steeringSensitivity = 40;
            }
            
        }
        else
        {
            steeringSensitivity = Mathf.Clamp(steeringSensitivity, 7f, 20f);
        }
        
        // Speed in mph, as Update sets it, so the 800/speed sensitivity formulas above stay
        // positive when reversing.
        speed = GetComponent<Rigidbody>().velocity.magnitude * 2.237f;
       
        // The angle is in degrees, so a sensitivity of 20 steering left gives -20.
        frontLeftWheel.steerAngle = steeringSensitivity * horizontalInput;
        frontRightWheel.steerAngle = steeringSensitivity * horizontalInput;
        ApplyDownForce();


    }

    /// <summary>
    /// Time.deltaTime read inside FixedUpdate gives the fixed step, so survived counts physics
    /// time.
    /// </summary>
    void fixedUpdateSurvival()
    {
        yellowflag.SetActive(false);

        // The run starts once the car exceeds 2 mph, and only after 2 seconds from load.
        if (speed > 2 && Time.timeSinceLevelLoad > 2f)
        {
            gamestarted = true;
            rollingstart = false;
            greenflag.SetActive(false);

        }
        if (gameover == false && gamestarted)
        {
            survived += Time.deltaTime;
            survivedtext.text = survived.ToString("F0");
        }

        // If the car is still inside the play area, only the game-over camera stays enabled.
        if (gameover || wrecked)
        {


            if (inplay)
            {
                wrecked = true;
                gameoverC.GetComponent<Camera>().enabled = true;
                top.GetComponent<Camera>().enabled = false;
                chase.GetComponent<Camera>().enabled = false;
                rc.GetComponent<Camera>().enabled = false;
                cock.GetComponent<Camera>().enabled = false;
                cameraswap.SetActive(false);
            }


            trappedtext.text = "Game Over";
            restartsurvive.SetActive(true);
           menu.SetActive(false);
        }

        // The countdown stays hidden until under 3 seconds remain, then shows a rounded value.
        if (speed < 10 && gamestarted == true && gameover == false)
        {
            trapped -= Time.deltaTime;

            if (trapped > 3)
            {
                trappedtext.text = string.Empty;
            }
            if (trapped < 3)
            {
                trappedtext.text = trapped.ToString("F0");
            }
        }

        // Stores the time survived as the last score, which Start reads back on the next survival
        // run.
        if (trapped <= 0)
        {
            gameover = true;
            trappedtext.text = "Game Over";

            PlayerPrefs.SetFloat("ScoreSurvival", survived);
        }
        // The time is compared with the best time loaded in Start, and saved under the key of
        // whichever map flag is set.
        if (gameover == true && survived > besttime)
        {
            if (ki == true)
            {
                PlayerPrefs.SetFloat("besttimeki", survived);
            }
            if (be)
            {
                PlayerPrefs.SetFloat("besttimebe", survived);
            }
            if (st)
            {
                PlayerPrefs.SetFloat("besttimest", survived);
            }
        }
        // OnTriggerExit clears inplay, so leaving the trigger area ends the survival game.
        if (!inplay)
        {
            gameover = true;
        }
        if (speed > 10 && gameover == false)
        {
            trapped = 5;
            trappedtext.text = string.Empty;
        }
    }


    /// <summary>
    /// Reversing sets drag to 0.5. Otherwise drag is 0.05, except that a loon car on a wall keeps
    /// the 0.6 set in Update.
    /// </summary>
    void setPlayerCarDrag(bool backwards)
    {
        if (backwards)
        {
            GetComponent<Rigidbody>().drag = 0.5f;
        }
        else
        {


            
            if (loon == false)
            {
                GetComponent<Rigidbody>().drag = 0.05f;
            }
            if(loon && !wallriding)
            {
                GetComponent<Rigidbody>().drag = 0.05f;
            }
            
            
        }
    }

    /// <summary>
    /// At 20 m/s the force is 3 * 400 = 1200 along the car's down axis. It is applied at the
    /// transform position, not at the centre of mass.
    /// </summary>
    void ApplyDownForce()
    {
        force = downForce * playerRigidbody.velocity.sqrMagnitude;
        playerRigidbody.AddForceAtPosition(force * -thisTransform.up, thisTransform.position);
    }

    void OnTriggerStay(Collider other)
    {
        if (other.GetComponent<Collider>().tag == "inplay")
        {
            if (survivebool)
            {
                inplay = true;
            }
        }
        if (other.GetComponent<Collider>().tag == "startrace")
        {

            rollingstart = false;

        }
        if (other.GetComponent<Collider>().tag == "finishline"&&loon)
        {
            greenflag.SetActive(false);
        }

            // Crossing the finish line during the rolling start resets carhealth to 1000.
            if (other.GetComponent<Collider>().tag == "finishline" && rollingstart)
        {
            carhealth = 1000;
        }
    }
    void OnTriggerEnter(Collider other)
    {
        if (other.GetComponent<Collider>().tag == "FollowIn" && rebel == true)
        {

            followin = true;
        }
    }
    /// <summary>
    /// No tag is checked here, so leaving any trigger clears followin for rebel cars and inplay in
    /// survival mode.
    /// </summary>
    void OnTriggerExit(Collider other)
    {
        if (rebel == true)
        {


            followin = false;

        }
        if (survivebool == true)
        {
            inplay = false;
        }
    }

    /// <summary>
    /// floor is set on any collision and is never cleared in this class.
    /// </summary>
    void OnCollisionEnter(Collision otherCollider)
    {
        floor = true;
        if (otherCollider.transform.gameObject.tag == "Wall"|| otherCollider.transform.gameObject.tag == "WallStraight")
        {
            // Each collision entry counts at most once, and only above registerhits, before a
            // wreck and after the rolling start.
            if (otherCollider.relativeVelocity.magnitude > registerhits && wrecked == false && rollingstart == false)
            {
                loondamage++;
            }

                
            
        }
       
        if (otherCollider.relativeVelocity.magnitude > 1f)
        {
            scrapeAudio.Play();
        }
        // Only "Wall", not "WallStraight", sets wallriding; both tags count damage.
        if (otherCollider.transform.gameObject.tag == "Wall")
        {
            wallriding = true;
        }
    }

    /// <summary>
    /// The end of any contact clears wallriding, stops the scrape sound and restores originalpower.
    /// </summary>
    void OnCollisionExit(Collision otherCollider)
    {
            wallriding = false;
        
        scrapeAudio.Stop();

        engineTorque = originalpower;

    }
    /// <summary>
    /// On the next Update this cuts drive and records the wreck count once, just as being wrecked
    /// by damage does.
    /// </summary>
    public void RetireFromRace()
    {
        wrecked = true;

    }


}
