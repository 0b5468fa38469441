/*
 * Hovercraft track menu with nine track buttons and Exit: Awake looks up each GUITexture by scene
 * object name, and Update loads the scene whose button a single finished touch lands on, after
 * showing the loading object.
 */
using UnityEngine;

public class  mainmenuHover : MonoBehaviour 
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
	
	void Awake() 
	{
		// Object names must match exactly; Find returns null for a missing one and GetComponent
		// then throws.
		track1 = GameObject.Find ("track1").GetComponent<GUITexture>();
		track2 = GameObject.Find ("track2").GetComponent<GUITexture>();
		track3 = GameObject.Find ("track3").GetComponent<GUITexture>();
		track4 = GameObject.Find ("track4").GetComponent<GUITexture>();	
		track5 = GameObject.Find ("track5").GetComponent<GUITexture>();	
		track6 = GameObject.Find ("track6").GetComponent<GUITexture>();	
		track7 = GameObject.Find ("track7").GetComponent<GUITexture>();	
		track8 = GameObject.Find ("track8").GetComponent<GUITexture>();	
		track9 = GameObject.Find ("track9").GetComponent<GUITexture>();	
		exitgame = GameObject.Find ("Exit").GetComponent<GUITexture>();	
	}

	void Start () 
	{
	
	}
	
	void Update () 
	{
		// Resets the time scale to normal every frame, so the menu runs at full speed even if a
		// scene left it slowed or stopped.
		Time.timeScale = 1;
		// Only a single touch counts; frames with multiple touches are skipped.
		if (Input.touchCount == 1)	
		{
			Touch touch = Input.touches[0];
			// Button numbers and scene numbers differ, e.g. track1 opens hovercraft2 and track6
			// opens hovercraft1, so check this mapping when editing the menu.
			if(touch.phase == TouchPhase.Ended && track1.HitTest(touch.position))
			{
				loading.SetActive(true);
				Application.LoadLevel("hovercraft2");
				
			}
			if(touch.phase == TouchPhase.Ended && track2.HitTest(touch.position))
			{
				loading.SetActive(true);
				Application.LoadLevel("hovercraft4");
				
			}
			
			if(touch.phase == TouchPhase.Ended && track3.HitTest(touch.position))
			{
				loading.SetActive(true);
				Application.LoadLevel("hovercraft3");
			}

			if(touch.phase == TouchPhase.Ended && track4.HitTest(touch.position))
			{
				loading.SetActive(true);
				Application.LoadLevel("hovercraft7");
			}

			if(touch.phase == TouchPhase.Ended && track5.HitTest(touch.position))
			{
				loading.SetActive(true);
				Application.LoadLevel("hovercraft6");
			}
			if(touch.phase == TouchPhase.Ended && track6.HitTest(touch.position))
			{
				loading.SetActive(true);
				Application.LoadLevel("hovercraft1");
			}
			if(touch.phase == TouchPhase.Ended && track7.HitTest(touch.position))
			{
				loading.SetActive(true);
				Application.LoadLevel("hoverOval");
			}
			if(touch.phase == TouchPhase.Ended && track8.HitTest(touch.position))
			{
				loading.SetActive(true);
				Application.LoadLevel("hovercraft");
			}
			if(touch.phase == TouchPhase.Ended && track9.HitTest(touch.position))
			{
				loading.SetActive(true);
				Application.LoadLevel("hovercraft8");
			}

			// Exit quits without showing the loading object.
			if(touch.phase == TouchPhase.Ended && exitgame.HitTest(touch.position))
			{
				Application.Quit();
			}

		}
	}
}
