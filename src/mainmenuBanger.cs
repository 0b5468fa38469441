/*
 * Banger track menu: Awake finds each button's GUITexture by scene object name, then Update waits
 * for a single touch to lift off over a button and shows the loading object before loading that
 * track's scene, or quits on Exit.
 */
using UnityEngine;

public class  mainmenuBanger : MonoBehaviour 
{
	public GameObject loading;
	public GUITexture track1;
	public GUITexture track2;
	public GUITexture track3;
	public GUITexture track4;
	public GUITexture track5;
	public GUITexture exitgame;
	
	void Awake() 
	{
		// A missing object makes Find return null, and this call then throws.
		track1 = GameObject.Find ("track1").GetComponent<GUITexture>();
		track2 = GameObject.Find ("track2").GetComponent<GUITexture>();
		track3 = GameObject.Find ("track3").GetComponent<GUITexture>();
		track4 = GameObject.Find ("track4").GetComponent<GUITexture>();	
		track5 = GameObject.Find ("track5").GetComponent<GUITexture>();	
		exitgame = GameObject.Find ("Exit").GetComponent<GUITexture>();	
	}

	void Start () 
	{
	
	}
	
	void Update () 
	{
		// Two or more fingers are ignored; only a lone touch is checked.
		if (Input.touchCount == 1)	
		{
			Touch touch = Input.touches[0];
			// Acting on TouchPhase.Ended fires once per tap, when the finger lifts.
			if(touch.phase == TouchPhase.Ended && track1.HitTest(touch.position))
			{
				loading.SetActive(true);
				Application.LoadLevel("bangertest");
				
			}
			if(touch.phase == TouchPhase.Ended && track2.HitTest(touch.position))
			{
				loading.SetActive(true);
				Application.LoadLevel("dirtoval");
				
			}
			
			if(touch.phase == TouchPhase.Ended && track3.HitTest(touch.position))
			{
				loading.SetActive(true);
				Application.LoadLevel("bangerfig8");
			}

			if(touch.phase == TouchPhase.Ended && track4.HitTest(touch.position))
			{
				loading.SetActive(true);
				Application.LoadLevel("dirtoval2");
			}

			if(touch.phase == TouchPhase.Ended && track5.HitTest(touch.position))
			{
				loading.SetActive(true);
				Application.LoadLevel("BangerBigOval");
			}

			if(touch.phase == TouchPhase.Ended && exitgame.HitTest(touch.position))
			{
				Application.Quit();
			}

		}
	}
}
