/*
 * Drives a second main menu that moves a logo between two anchors as panels change, starts single
 * races, and starts or resumes championships whose state lives in PlayerPrefs. A championship
 * button writes its number, race total, mode, "wf" and "raceclass" to PlayerPrefs and stores a
 * track code in track. startchamp then saves that code under a per-championship key, and
 * loadChampionshipTrack maps it to a scene. conchamp restores the saved code after a scene reload
 * and picks the scene, using the race number for championships 5 and 6. Update shows the continue
 * button from the per-championship quit flags read in Start and carries out the wipe that
 * deleteprogress requests.
 */
using UnityEngine;

public class MainMenuNZvsLoons : MonoBehaviour {
	public GameObject mainmenu;
	public GameObject options;
	public GameObject championshipsscreen;
	public GameObject startchampionship;
	public GameObject back1;
	/// <summary>
	/// hidecarslogo is moved to top when the main panel shows and to bottom for every other panel.
	/// </summary>
	public Transform hidecarslogo, bottom, top;
	/// <summary>
	/// A track code rather than a scene index: loadChampionshipTrack accepts 1, 2, 3, 6, 7, 13, 14
	/// and 15 and logs an error for any other value, including the default 0.
	/// </summary>
	public int track;
	public int championshipnumber;
	/// <summary>
	/// Quit flags for each championship, read once in Start with a default of 1, so a championship
	/// with no saved flag hides the continue button. Later changes to these preferences are not
	/// seen until the scene loads again.
	/// </summary>
	public int champquit1;
	public int champquit2;
	public int champquit3;
	public int champquit4;
	public int champquit5;
	public int champquit6;
	public int champquit7;
	public int champquit8;
	public GameObject continuechamp;
	public int racenumber;
	/// <summary>
	/// Set by deleteprogress and acted on in the next Update.
	/// </summary>
	public bool deletestats;
	/// <summary>
	/// Drawn once per scene load in Start. Random.Range with ints excludes 4, so the value is 1, 2
	/// or 3, which loadBritish uses as a track code.
	/// </summary>
	public int random;


	void Start () {
		random = Random.Range (1, 4);
		// targetFrameRate is a global setting, so the 30 frames per second cap stays in force
		// after this scene is left.
		Application.targetFrameRate = 30;
		mainmenu.SetActive (true);
		options.SetActive (false);
		startchampionship.SetActive (false);

		champquit1 = PlayerPrefs.GetInt("Champquit1", 1);
		champquit2 = PlayerPrefs.GetInt("Champquit2", 1);
		champquit3 = PlayerPrefs.GetInt("Champquit3", 1);
		champquit4 = PlayerPrefs.GetInt("Champquit4", 1);
		champquit5 = PlayerPrefs.GetInt("Champquit5", 1);
		champquit6 = PlayerPrefs.GetInt("Champquit6", 1);
		champquit7 = PlayerPrefs.GetInt("Champquit7", 1);
		champquit8 = PlayerPrefs.GetInt("Champquit8", 1);
	}

	void Update(){

		// Wipes every saved preference, then reloads this scene so that Start reads the quit flags
		// back at their defaults.
		if (deletestats == true) {
			PlayerPrefs.DeleteAll ();
			deletestats = false;
			Application.LoadLevel (Application.loadedLevel);
		}

		// Read every frame so that a championship picked by a trk button updates the continue
		// button at once.
		championshipnumber = PlayerPrefs.GetInt ("championshipnumber",0);

		// Only flag values 0 and 1 are handled: 0 shows continue and 1 hides it. Any other flag
		// value, or a championship number outside 1 to 8 such as 0, leaves the button as it was.
		if (championshipnumber == 1 && champquit1 == 1) {
			continuechamp.SetActive (false);
		}

		if (championshipnumber == 1 && champquit1 == 0) {
			continuechamp.SetActive (true);
		}

		if (championshipnumber == 2 && champquit2 == 1) {
			continuechamp.SetActive (false);
		}

		if (championshipnumber == 2 && champquit2 == 0) {
			continuechamp.SetActive (true);
		}

		if (championshipnumber == 3 && champquit3 == 1) {
			continuechamp.SetActive (false);
		}

		if (championshipnumber == 3 && champquit3 == 0) {
			continuechamp.SetActive (true);
		}

		if (championshipnumber == 4 && champquit4 == 1) {
			continuechamp.SetActive (false);
		}

		if (championshipnumber == 4 && champquit4 == 0) {
			continuechamp.SetActive (true);
		}

		if (championshipnumber == 5 && champquit5 == 1) {
			continuechamp.SetActive (false);
		}

		if (championshipnumber == 5 && champquit5 == 0) {
			continuechamp.SetActive (true);
		}

		if (championshipnumber == 6 && champquit6 == 1) {
			continuechamp.SetActive (false);
		}

		if (championshipnumber == 6 && champquit6 == 0) {
			continuechamp.SetActive (true);
		}

		if (championshipnumber == 7 && champquit7 == 1) {
			continuechamp.SetActive (false);
		}

		if (championshipnumber == 7 && champquit7 == 0) {
			continuechamp.SetActive (true);
		}

		if (championshipnumber == 8 && champquit8 == 1) {
			continuechamp.SetActive (false);
		}

		if (championshipnumber == 8 && champquit8 == 0) {
			continuechamp.SetActive (true);
		}
	}

	public void mainmenubt(){
		mainmenu.SetActive (true);
		// The logo follows the active panel: top for the main menu, bottom for the options and
		// championship screens.
		hidecarslogo.transform.position = top.transform.position;
		options.SetActive (false);
		championshipsscreen.SetActive (false);
		startchampionship.SetActive (false);
	}
	public void optionsbt(){
		mainmenu.SetActive (false);
		hidecarslogo.transform.position = bottom.transform.position;
		championshipsscreen.SetActive (false);
		startchampionship.SetActive (false);
		options.SetActive (true);
	}
	public void championships(){
		mainmenu.SetActive (false);
		hidecarslogo.transform.position = bottom.transform.position;
		options.SetActive (false);
		startchampionship.SetActive (false);
		championshipsscreen.SetActive (true);
	}
	public void startchampionships(){
		mainmenu.SetActive (false);
		hidecarslogo.transform.position = bottom.transform.position;
		options.SetActive (false);
		startchampionship.SetActive (true);
		championshipsscreen.SetActive (false);
	}

	/// <summary>
	/// Single-race loaders write championship number and mode as 0, clearing values the
	/// championship buttons set. "raceclass" is 0 for the two Loon scenes and 1 for the two NZ
	/// scenes.
	/// </summary>
	public void loadskegness(){
		PlayerPrefs.SetInt ("championshipnumber", 0);
		PlayerPrefs.SetInt ("mode", 0);
		PlayerPrefs.SetInt ("wf", 0);
		PlayerPrefs.SetInt ("raceclass", 0);
		Application.LoadLevel("LoonSkegness");
	}

	public void loadmildenhall(){
		PlayerPrefs.SetInt ("championshipnumber", 0);
		PlayerPrefs.SetInt ("mode", 0);
		PlayerPrefs.SetInt ("wf", 0);
		PlayerPrefs.SetInt ("raceclass", 0);
		Application.LoadLevel("LoonMildenhall");
	}
	public void loadRotorua(){
		PlayerPrefs.SetInt ("championshipnumber", 0);
		PlayerPrefs.SetInt ("mode", 0);
		PlayerPrefs.SetInt ("wf", 0);
		PlayerPrefs.SetInt ("raceclass", 1);
		Application.LoadLevel("NZrotura");
	}
	public void loadPalmerston(){
		PlayerPrefs.SetInt ("championshipnumber", 0);
		PlayerPrefs.SetInt ("mode", 0);
		PlayerPrefs.SetInt ("wf", 0);
		PlayerPrefs.SetInt ("raceclass", 1);
		Application.LoadLevel("NZpalmerston");
	}
	/// <summary>
	/// Championship buttons record the setup in PlayerPrefs and only open the start screen; nothing
	/// loads until startchamp or conchamp runs. For example, this one stores championship 7 with 10
	/// races and track code 7, which loadChampionshipTrack maps to LoonLynn.
	/// </summary>
	public void loadlynntrk(){
		PlayerPrefs.SetInt ("championshipnumber", 7);
		PlayerPrefs.SetInt ("championshipracetotal", 10);
		PlayerPrefs.SetInt ("mode", 1);
		PlayerPrefs.SetInt ("wf", 0);
		PlayerPrefs.SetInt ("raceclass", 0);
		mainmenu.SetActive (false);
		hidecarslogo.transform.position = bottom.transform.position;
		options.SetActive (false);
		startchampionship.SetActive (true);
		championshipsscreen.SetActive (false);
		track = 7;
	}
	public void loadskegnesstrk(){
		PlayerPrefs.SetInt ("championshipnumber", 3);
		PlayerPrefs.SetInt ("championshipracetotal", 10);
		PlayerPrefs.SetInt ("mode", 1);
		PlayerPrefs.SetInt ("wf", 0);
		PlayerPrefs.SetInt ("raceclass", 0);
		mainmenu.SetActive (false);
		hidecarslogo.transform.position = bottom.transform.position;
		options.SetActive (false);
		startchampionship.SetActive (true);
		championshipsscreen.SetActive (false);
		track = 1;
	}
	public void loadmildenhalltrk(){
		PlayerPrefs.SetInt ("championshipnumber", 4);
		PlayerPrefs.SetInt ("championshipracetotal", 10);
		PlayerPrefs.SetInt ("mode", 1);
		PlayerPrefs.SetInt ("wf", 0);
		PlayerPrefs.SetInt ("raceclass", 0);
		mainmenu.SetActive (false);
		hidecarslogo.transform.position = bottom.transform.position;
		options.SetActive (false);
		startchampionship.SetActive (true);
		championshipsscreen.SetActive (false);
		track = 2;
	}
	/// <summary>
	/// Uses the random value drawn in Start, so 3 gives LoonTaunton. It is also saved as
	/// "britishtrack" because conchamp reads that key for championship 8 instead of its
	/// championshiptrack key.
	/// </summary>
	public void loadBritish(){
		PlayerPrefs.SetInt ("championshipnumber", 8);
		PlayerPrefs.SetInt ("championshipracetotal", 4);
		PlayerPrefs.SetInt ("mode", 1);
		PlayerPrefs.SetInt ("wf", 0);
		PlayerPrefs.SetInt ("raceclass", 0);
		mainmenu.SetActive (false);
		hidecarslogo.transform.position = bottom.transform.position;
		options.SetActive (false);
		startchampionship.SetActive (true);
		championshipsscreen.SetActive (false);
		track = random;
		PlayerPrefs.SetInt ("britishtrack", random);
	}
	public void loadRotoruatrk(){
		PlayerPrefs.SetInt ("championshipnumber", 1);
		PlayerPrefs.SetInt ("championshipracetotal", 6);
		PlayerPrefs.SetInt ("mode", 1);
		PlayerPrefs.SetInt ("wf", 0);
		PlayerPrefs.SetInt ("raceclass", 1);
		mainmenu.SetActive (false);
		hidecarslogo.transform.position = bottom.transform.position;
		options.SetActive (false);
		startchampionship.SetActive (true);
		championshipsscreen.SetActive (false);
		track = 13;
	}
	public void loadPalmerstontrk(){
		PlayerPrefs.SetInt ("championshipnumber", 2);
		PlayerPrefs.SetInt ("championshipracetotal", 6);
		PlayerPrefs.SetInt ("mode", 1);
		PlayerPrefs.SetInt ("wf", 0);
		PlayerPrefs.SetInt ("raceclass", 1);
		mainmenu.SetActive (false);
		hidecarslogo.transform.position = bottom.transform.position;
		options.SetActive (false);
		startchampionship.SetActive (true);
		championshipsscreen.SetActive (false);
		track = 14;
	}
	/// <summary>
	/// Code 15 maps to the same scene as code 14 in loadChampionshipTrack.
	/// </summary>
	public void loadNZChamp(){
		PlayerPrefs.SetInt ("championshipnumber", 5);
		PlayerPrefs.SetInt ("championshipracetotal", 12);
		PlayerPrefs.SetInt ("mode", 1);
		PlayerPrefs.SetInt ("wf", 0);
		PlayerPrefs.SetInt ("raceclass", 1);
		mainmenu.SetActive (false);
		hidecarslogo.transform.position = bottom.transform.position;
		options.SetActive (false);
		startchampionship.SetActive (true);
		championshipsscreen.SetActive (false);
		track = 15;
	}
	/// <summary>
	/// Code 6 maps to LoonMildenhall; on odd race numbers, conchamp sends this championship to
	/// LoonSkegness instead.
	/// </summary>
	public void loadLoonChamp(){
		PlayerPrefs.SetInt ("championshipnumber", 6);
		PlayerPrefs.SetInt ("championshipracetotal", 10);
		PlayerPrefs.SetInt ("mode", 1);
		PlayerPrefs.SetInt ("wf", 0);
		PlayerPrefs.SetInt ("raceclass", 1);
		mainmenu.SetActive (false);
		hidecarslogo.transform.position = bottom.transform.position;
		options.SetActive (false);
		startchampionship.SetActive (true);
		championshipsscreen.SetActive (false);
		track = 6;
	}
		
	public void startchamp()
	{
		Debug.LogWarning("Starting New Championship at Track: " + track);
		// Marks the run as a new championship for the loaded scene through "startnew".
		PlayerPrefs.SetInt ("startnew", 1);
		// Saved under the championship's own key so that conchamp can restore its track after the
		// menu scene reloads.
		PlayerPrefs.SetInt ("championshiptrack" + PlayerPrefs.GetInt ("championshipnumber",0), track);
		// For example, after loadmildenhalltrk, championship 4 stores 2 under "championshiptrack4"
		// and this call loads LoonMildenhall.
		loadChampionshipTrack();
	}
	public void conchamp(){
		// The trk buttons set track, and startchamp saves it for its championship, so after a scene
		// reload it is read back here for championships 1 to 7.
		championshipnumber = PlayerPrefs.GetInt ("championshipnumber",0);
		// Falls back to the current track field when no code has been saved for this championship.
		track = PlayerPrefs.GetInt ("championshiptrack" + championshipnumber, track);

		// Championships 5 and 6 switch scenes by race number: odd numbers from 1 to 11 load a
		// fixed scene, and any other value, including the default 0, falls through to the saved
		// track code.
		if (championshipnumber == 5) {
			racenumber = PlayerPrefs.GetInt ("racenumbernz5",0);
			if (racenumber == 1 || racenumber == 3 || racenumber == 5 || racenumber == 7 || racenumber == 9 || racenumber == 11)
				Application.LoadLevel ("NZrotura");
			else
				loadChampionshipTrack ();
		}
		if (championshipnumber == 6) {
			racenumber = PlayerPrefs.GetInt ("racenumberloon6",0);
			if (racenumber == 1 || racenumber == 3 || racenumber == 5 || racenumber == 7 || racenumber == 9 || racenumber == 11)
				Application.LoadLevel ("LoonSkegness");
			else
				loadChampionshipTrack ();
		}
		// Championships 1 to 4 and 7 use the saved track code directly.
		if ((championshipnumber > 0 && championshipnumber < 5) || championshipnumber == 7) {
			loadChampionshipTrack ();
		}
		// Championship 8 reads "britishtrack" instead; if that key was never saved, the code is 0
		// and loadChampionshipTrack only logs an error.
		if (championshipnumber == 8) {
			track = PlayerPrefs.GetInt("britishtrack", 0);
			loadChampionshipTrack ();
		}

		// For championship 0 or any number above 8, nothing is loaded and only this log runs.
		Debug.LogWarning("Continuing Championship at Track: " + track);
	}

	/// <summary>
	/// Maps a track code to a scene name. Two codes can share a scene, as 2 and 6 do, and as 14 and
	/// 15 do.
	/// </summary>
	private void loadChampionshipTrack()
	{
		switch (track) {
		case 1:
			Application.LoadLevel ("LoonSkegness");
			break;
		case 2:
			Application.LoadLevel ("LoonMildenhall");
			break;
		case 3:
			Application.LoadLevel ("LoonTaunton");
			break;
		case 13:
			Application.LoadLevel ("NZrotura");
			break;
		case 14:
			Application.LoadLevel ("NZpalmerston");
			break;
		case 15:
			Application.LoadLevel ("NZpalmerston");
			break;
		case 6:
			Application.LoadLevel ("LoonMildenhall");
			break;
		case 7:
			Application.LoadLevel ("LoonLynn");
			break;
		default:
			Debug.LogError ("Trying to load a Championship Track but no valid 'track' set currently");
			break;
		}
	}


	/// <summary>
	/// Link buttons hand a URL to Application.OpenURL and change no menu state.
	/// </summary>
	public void loadfacebook(){
		Application.OpenURL("https://www.facebook.com/groups/000000000000000/");
	}
	public void loadfacebookmusic(){
		Application.OpenURL("https://www.facebook.com/examplemusicband/?fref=ts");
	}
	public void loadtwitter(){
		Application.OpenURL("https://twitter.com/ExampleStudio/");
	}
	public void loadstore(){
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.nzvsloons");
	}
	public void loadfennetec(){
		Application.OpenURL("http://studio.example/");
	}

	/// <summary>
	/// Stores 4 under "level"; this menu has no other level setter.
	/// </summary>
	public void level4(){
		PlayerPrefs.SetInt ("level", 4);
	}

	/// <summary>
	/// Only sets the flag; the wipe and reload happen in Update on the next frame.
	/// </summary>
	public void deleteprogress(){
		deletestats = true;
	}

	/// <summary>
	/// Application.Quit has no effect in the editor, so this only closes a built player.
	/// </summary>
	public void exit(){
		Application.Quit ();
	}
}
