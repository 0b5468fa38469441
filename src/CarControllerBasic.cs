using UnityEngine;

/// <summary>
/// The basic car: CarSteer steers the front wheels, and inputgasbrake drives the wheels given here.
/// </summary>
public class CarControllerBasic : CarSteer {

	public WheelCollider[] drivewheels;
	public float inputgasbrake;
	public float engineTorque = 100f;

	void Update () 
	{
		foreach (WheelCollider wheel in drivewheels)
		{
			wheel.motorTorque = inputgasbrake * engineTorque;
		}
	}
}
