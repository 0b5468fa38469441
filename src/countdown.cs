/*
 * Counts down a between-races timer shown in whole seconds, and hides the camera, pause, HUD and
 * controls once the player has been finished for over 3 seconds; below zero the timer opens the
 * next-race object and clears the texts.
 */
using UnityEngine;
using UnityEngine.UI;

public class countdown : MonoBehaviour {
	public float timeafterfinish;
	public float timeafterplayerfinish;
	
	public Text waitingtext;
	public Text waitingmsg;

	public GameObject nextrace;
	public GameObject cdobj;
	public GameObject pause;
	public GameObject camera;
	public GameObject hud;
	public GameObject player;
	public GameObject controls;
	
	public bool loons;
	public bool nz;

	public bool finished;
	void Start () {
	}
	private void Update ()
	{
		if (loons)
		finished = player.GetComponent<CarController>().finished;

		// Read after the loons value, so if both flags are set this controller's value wins.
		if (nz)
		finished = player.GetComponent<CarControllerFoneshale>().finished;
		

		
		timeafterfinish = timeafterfinish - Time.deltaTime;
		if (finished)
		{
			timeafterplayerfinish = timeafterplayerfinish - Time.deltaTime;
			if (timeafterplayerfinish < -3f)
			{	
				camera.SetActive (false);
				pause.SetActive (false);
				hud.SetActive (false);
				controls.SetActive (false);

			}
		}
		waitingtext.text = timeafterfinish.ToString("F0");
		if (timeafterfinish < 0)
			{
				
				nextrace.SetActive (true);
				waitingtext.text = string.Empty;
				waitingmsg.text = string.Empty;
				cdobj.SetActive (false);
				controls.SetActive (false);
				
			
			}
	}



}
