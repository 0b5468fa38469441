/*
 * Lets on-screen buttons drive a car by writing steering and throttle values into its
 * CarControllerBasic, which is fetched in Start, so the buttons work only after Start has run; the
 * box object is shown while steering.
 */
using UnityEngine;

public class inputbutton : MonoBehaviour 
{
	public GameObject box;
	public GameObject car;
	private CarControllerBasic CarControllerBasic;
	private CarSteer CarSteer;

	void Start () 
	{
		CarControllerBasic = car.GetComponent<CarControllerBasic>();
	}

	public void SteerRight () 
	{
		CarControllerBasic.steerinput = 1;
		box.SetActive(true);
	}

	
	public void SteerLeft () 
	{ 
		box.SetActive(true);
		CarControllerBasic.steerinput = -1;
	}

	public void NoSteer () 
	{ 
		box.SetActive(false);
		CarControllerBasic.steerinput = 0;
	}

	public void Acelerate () 
	{ 
		CarControllerBasic.inputgasbrake = 5;
	}

	public void noAcelerate () 
	{ 
		CarControllerBasic.inputgasbrake = -2;
	}
	public void restart ()
	{
		Application.LoadLevel(Application.loadedLevel);
	}

}
