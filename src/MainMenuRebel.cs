/*
 * Switches between a main panel and an options panel, and starts races after writing the save keys
 * those race scenes read. The single-track loaders set "wf" to 0 and load a scene by name. The
 * level buttons store a difficulty int under "level".
 */
using UnityEngine;

public class MainMenuRebel : MonoBehaviour {
	
	public GameObject mainmenu, options, back1;
	
	void Start () 
	{
	mainmenu.SetActive (true);
	options.SetActive (false);
		
	}
	
	
	private void Update ()
	{
	
	}
	
	public void mainmenubt ()
	{
		mainmenu.SetActive (true);
		options.SetActive (false);
	}
	
	public void optionsbt ()
	{
		mainmenu.SetActive (false);
		options.SetActive (true);
	}
	
	public void loadskegness ()
	{
		PlayerPrefs.SetInt ("wf", 0);
		Application.LoadLevel ("RebelTarmacNew");
	}
	
	public void loadnorthampton ()
	{
		PlayerPrefs.SetInt ("wf", 0);
		Application.LoadLevel ("RebelNorthampton");
	}
	
	public void loadbuxton ()
	{
		PlayerPrefs.SetInt ("wf", 0);
		Application.LoadLevel ("RebelBuxton");
	}
	
	/// <summary>
	/// Unlike the single-track loaders, this one clears "complete", "positionKey" and "rebelraces"
	/// and sets "wf" to 5 before starting.
	/// </summary>
	public void rebel10 ()
	{
		PlayerPrefs.SetInt ("complete", 0);
		PlayerPrefs.SetInt ("wf", 5);
		PlayerPrefs.SetFloat ("positionKey", 0);
		PlayerPrefs.SetInt ("rebelraces", 0);
		// The int overload of Random.Range excludes its maximum, so this loads build index 30, 31
		// or 32.
		Application.LoadLevel (Random.Range (30, 33));
	}
	
	public void loadfacebook ()
	{
		Application.OpenURL ("https://www.facebook.com/groups/000000000000000/");
	}
	
	public void loadtwitter ()
	{
		Application.OpenURL ("https://twitter.com/Fennetec2016/");
	}
	
	public void loadstore ()
	{
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.fennetecproductions.bangersunlimited2");
	}
	
	/// <summary>
	/// NZoptionscreen reads "level" back, falling back to this int when no float is stored.
	/// </summary>
	public void level0 ()
	{
		PlayerPrefs.SetInt ("level", 0);
	}
	
	public void level1 ()
	{
		PlayerPrefs.SetInt ("level", 1);
	}
	
	public void level2 ()
	{
		PlayerPrefs.SetInt ("level", 2);
	}
	
	public void level3 ()
	{
		PlayerPrefs.SetInt ("level", 3);
	}
	
	public void level4 ()
	{
		PlayerPrefs.SetInt ("level", 4);
	}
}
