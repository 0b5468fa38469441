/*
 * Main track menu: Awake finds the track, bonus and Exit GUITextures by object name and clears two
 * saved goal keys, then Update turns a single finished touch over a button into loading that
 * scene, or quitting on Exit.
 */
using UnityEngine;

public class  mainmenuMR : MonoBehaviour 
{
	public GameObject loading;
	public GUITexture track1;
	public GUITexture track2;
	public GUITexture track3;
	public GUITexture track4;
	public GUITexture exitgame;
	public GUITexture track5;
	public GUITexture track6;
	public GUITexture track7;
	public GUITexture track8;
	public GUITexture track9;
	public GUITexture bonusgame;

	/// <summary>
	/// PlayerPrefs keys that are removed in Awake each time the menu loads.
	/// </summary>
	private string GoalKey1 = "Goal1";
	private string GoalKey2 = "Goal2";

	void Awake() 
	{
		// Every listed object needs a GUITexture; a missing name leaves Find returning null and
		// the next call throwing.
		track1 = GameObject.Find ("track1").GetComponent<GUITexture>();
		track2 = GameObject.Find ("track2").GetComponent<GUITexture>();
		track3 = GameObject.Find ("track3").GetComponent<GUITexture>();
		track4 = GameObject.Find ("track4").GetComponent<GUITexture>();	
		track5 = GameObject.Find ("track5").GetComponent<GUITexture>();	
		track6 = GameObject.Find ("track6").GetComponent<GUITexture>();	
		track7 = GameObject.Find ("track7").GetComponent<GUITexture>();	
		track8 = GameObject.Find ("track8").GetComponent<GUITexture>();	
		track9 = GameObject.Find ("track9").GetComponent<GUITexture>();	
		bonusgame = GameObject.Find ("bonusgame").GetComponent<GUITexture>();	
		exitgame = GameObject.Find ("Exit").GetComponent<GUITexture>();	

		// reset race # to allow race
        PlayerPrefs.DeleteKey(GoalKey1);
		PlayerPrefs.DeleteKey(GoalKey2);
	}

	void Start () 
	{
	
	}
	
	void Update () 
	{
		// Restores normal time every frame in case a previous scene changed it.
		Time.timeScale = 1;
		// Frames with zero touches or several touches do nothing.
		if (Input.touchCount == 1)	
		{
			Touch touch = Input.touches[0];
			// Each button shows the loading object before calling LoadLevel for its scene.
			if(touch.phase == TouchPhase.Ended && track1.HitTest(touch.position))
			{
				loading.SetActive(true);
				Application.LoadLevel("Aussie");
				
			}
			if(touch.phase == TouchPhase.Ended && track2.HitTest(touch.position))
			{
				loading.SetActive(true);
				Application.LoadLevel("3dgp2track");
				
			}
			
			if(touch.phase == TouchPhase.Ended && track3.HitTest(touch.position))
			{
				loading.SetActive(true);
				Application.LoadLevel("OvalNew");
			}
			
			if(touch.phase == TouchPhase.Ended && track4.HitTest(touch.position))
			{
				loading.SetActive(true);
				Application.LoadLevel("MicropowerNEW");
			}
			
			if(touch.phase == TouchPhase.Ended && track5.HitTest(touch.position))
			{
				loading.SetActive(true);
				Application.LoadLevel("TestTracklayout");
			}
			if(touch.phase == TouchPhase.Ended && track6.HitTest(touch.position))
			{
				loading.SetActive(true);
				Application.LoadLevel("TestVehiclePhysics");
			}
			
			if(touch.phase == TouchPhase.Ended && track7.HitTest(touch.position))
			{
				loading.SetActive(true);
				Application.LoadLevel("3dStockTrack3");
			}
			if(touch.phase == TouchPhase.Ended && track8.HitTest(touch.position))
			{
				loading.SetActive(true);
				// track8 opens the same bangertest scene as the banger menu's first button.
				Application.LoadLevel("bangertest");
			}

			if(touch.phase == TouchPhase.Ended && track9.HitTest(touch.position))
			{
				loading.SetActive(true);
				Application.LoadLevel("caravantest");
			}

			// The bonus button opens the cartennis scene rather than a track.
			if(touch.phase == TouchPhase.Ended && bonusgame.HitTest(touch.position))
			{
				loading.SetActive(true);
				Application.LoadLevel("cartennis");
			}

			// Exit quits the application directly, with no loading object.
			if(touch.phase == TouchPhase.Ended && exitgame.HitTest(touch.position))
			{
				Application.Quit();
			}

		}
	}
}
