/*
 * Runs a main menu by switching GameObjects on and off, with no scene change while the player
 * moves between screens. Start and MainMenu build the home layout. CareerScreen11, Trophyscreen,
 * QuickRace, Bonus and Options each hide the home widgets and show one sub-screen with its own
 * back button, and that back button calls MainMenu. Update copies the saved control and camera
 * choices into fields every frame. It also marks the game completed once the saved European value
 * is above zero, and Options uses that flag to decide whether to offer the chase camera. The
 * remaining handlers save a control or camera number, load a race scene by name, quit, or open an
 * external page.
 */
using UnityEngine;

public class MainMenuNew : MonoBehaviour {


	/// <summary>
	/// rateit, ukdirt, elite, facebook, simstox and combi are the external-link buttons. Every
	/// sub-screen handler hides them, and Start and MainMenu show them again.
	/// </summary>
	public GameObject mainmenuscreen, quickracebt, careermode, carcollection, startprocedure, rateit, ukdirt, elite, facebook, simstox, combi;
	
	public GameObject trophyscreen, trophyroominfo, trophyscreenbutton, mainmenubutton;
	
	public GameObject careerscreen, career2015, career2016;
	
	
	public GameObject quickrace, mainmenubuttonqr;
	
	/// <summary>
	/// Only QuickRace turns these track buttons on. Each one has a matching loader method further
	/// down, from ljraceway1 to wimboeight1.
	/// </summary>
	public GameObject ljraceway, madcowsbowl, dodsraceway, coventry, cowdenbeath, ipswich, ballymena, bellevue, combiarena, polos, venray, wimbledon, wimbledonfig8;
	
	public GameObject bonusscreen, bonusbt, mainmenubuttonbo;
	
	/// <summary>
	/// Only Bonus turns these buttons on. Their loaders run from fonetarmac1 to crazyrace1.
	/// </summary>
	public GameObject fonetar, foneshale, venrayrc, caravan, crazyrace;
	
	/// <summary>
	/// Options always shows the follow and top-down camera buttons. changecamerachase appears only
	/// when completed is true.
	/// </summary>
	public GameObject optionsbt, optionsscreen, changecamerachase, changecamerafollow, changecameratopdown, controlsbt1, controlsbt2;
	
	public GameObject exitgame;
	/// <summary>
	/// Read once in Start, so a change to the saved key during this scene's lifetime is not seen
	/// until Start runs again.
	/// </summary>
	public int EuropeanA;
	
	/// <summary>
	/// Update sets this flag and nothing in this class sets it back to false, so it stays true for
	/// the rest of the component's life.
	/// </summary>
	public bool completed;
	
	/// <summary>
	/// These mirror the "controls" and "camera" keys. tablet saves controls 1 and mobile saves 2.
	/// TopDown1, FollowCam1 and ChaseView1 save camera 1, 2 and 3.
	/// </summary>
	public float controls = 1f;
	public float cameranumber = 1f;
	
	private string EuropeanKey = "European";
	
	
	void Start ()
	{
		// The default of 0 means a missing key counts as not completed.
		EuropeanA = PlayerPrefs.GetInt (EuropeanKey, 0);
		
		// The hides and shows below match MainMenu, so entering the scene and pressing any back
		// button give the same layout.
		controlsbt1.SetActive (false);
		controlsbt2.SetActive (false);
		
		changecamerachase.SetActive (false);
		changecamerafollow.SetActive (false);
		changecameratopdown.SetActive (false);
		
		quickrace.SetActive (false);
		
		bonusscreen.SetActive (false);
		careerscreen.SetActive (false);
		
		optionsscreen.SetActive (false);
		
		
		
		quickracebt.SetActive (true);
		exitgame.SetActive (true);
		bonusbt.SetActive (true);
		optionsbt.SetActive (true);
		
		
		mainmenuscreen.SetActive (true);
		careermode.SetActive (true);
		carcollection.SetActive (false);
		startprocedure.SetActive (false);
		
		
		trophyscreenbutton.SetActive (true);
		trophyscreen.SetActive (false);
		
		mainmenubutton.SetActive (false);
		mainmenubuttonqr.SetActive (false);
		mainmenubuttonbo.SetActive (false);
		
		trophyroominfo.SetActive (false);
		
		ljraceway.SetActive (false);
		madcowsbowl.SetActive (false);
		dodsraceway.SetActive (false);
		coventry.SetActive (false);
		cowdenbeath.SetActive (false);
		ipswich.SetActive (false);
		ballymena.SetActive (false);
		bellevue.SetActive (false);
		combiarena.SetActive (false);
		polos.SetActive (false);
		venray.SetActive (false);
		wimbledon.SetActive (false);
		wimbledonfig8.SetActive (false);
		
		fonetar.SetActive (false);
		foneshale.SetActive (false);
		venrayrc.SetActive (false);
		caravan.SetActive (false);
		crazyrace.SetActive (false);
		
		
		rateit.SetActive (true);
		ukdirt.SetActive (true);
		elite.SetActive (true);
		facebook.SetActive (true);
		simstox.SetActive (true);
		combi.SetActive (true);
		
		career2015.SetActive (false);
		career2016.SetActive (false);
		
	}
	
	
	public void Update ()
	{
		// GetFloat without a default returns 0 for a missing key, so until a button saves a value
		// these fields become 0 on the first frame and lose their initial 1.
		controls = PlayerPrefs.GetFloat ("controls");
		cameranumber = PlayerPrefs.GetFloat ("camera");	
		
		// EuropeanA changes only in Start, so this check has the same result on every frame after
		// that.
		if (EuropeanA > 0)
		{
			completed = true;
		}
	}
	

	/// <summary>
	/// All sub-screen back buttons lead here. It turns off every sub-screen object that any handler
	/// can turn on, whichever screen the player came from.
	/// </summary>
	public void MainMenu ()
	{
		exitgame.SetActive (true);
		careerscreen.SetActive (false);
		
		controlsbt1.SetActive (false);
		controlsbt2.SetActive (false);
		
		changecamerachase.SetActive (false);
		changecamerafollow.SetActive (false);
		changecameratopdown.SetActive (false);
		
		quickrace.SetActive (false);
		
		bonusscreen.SetActive (false);
		
		optionsscreen.SetActive (false);
		
		
		quickracebt.SetActive (true);
		bonusbt.SetActive (true);
		optionsbt.SetActive (true);
		
		mainmenuscreen.SetActive (true);
		careermode.SetActive (true);
		carcollection.SetActive (false);
		startprocedure.SetActive (false);
		
		trophyscreenbutton.SetActive (true);
		trophyscreen.SetActive (false);
		mainmenubutton.SetActive (false);
		mainmenubuttonqr.SetActive (false);
		mainmenubuttonbo.SetActive (false);
		
		trophyroominfo.SetActive (false);
		
		ljraceway.SetActive (false);
		madcowsbowl.SetActive (false);
		dodsraceway.SetActive (false);
		coventry.SetActive (false);
		cowdenbeath.SetActive (false);
		ipswich.SetActive (false);
		ballymena.SetActive (false);
		bellevue.SetActive (false);
		combiarena.SetActive (false);
		polos.SetActive (false);
		venray.SetActive (false);
		wimbledon.SetActive (false);
		wimbledonfig8.SetActive (false);
		
		fonetar.SetActive (false);
		foneshale.SetActive (false);
		venrayrc.SetActive (false);
		caravan.SetActive (false);
		crazyrace.SetActive (false);
		
		
		rateit.SetActive (true);
		ukdirt.SetActive (true);
		elite.SetActive (true);
		facebook.SetActive (true);
		simstox.SetActive (true);
		combi.SetActive (true);
		
		career2015.SetActive (false);
		career2016.SetActive (false);
		
	}
	
	/// <summary>
	/// Shows the career screen with its two season buttons and the main back button, and hides the
	/// home widgets and link buttons.
	/// </summary>
	public void CareerScreen11 ()
	{
		exitgame.SetActive (false);
		quickracebt.SetActive (false);
		bonusbt.SetActive (false);
		optionsbt.SetActive (false);
		
		
		mainmenuscreen.SetActive (false);
		careermode.SetActive (false);
		trophyscreenbutton.SetActive (false);
		
		ukdirt.SetActive (false);
		elite.SetActive (false);
		simstox.SetActive (false);
		combi.SetActive (false);
		rateit.SetActive (false);
		facebook.SetActive (false);
		combi.SetActive (false);
		
		mainmenubutton.SetActive (true);
		career2015.SetActive (true);
		career2016.SetActive (true);
		
		
		
		careerscreen.SetActive (true);
	}
	
	
	
	/// <summary>
	/// Trophyscreen reuses mainmenubutton, the same back button as the career screen.
	/// </summary>
	public void Trophyscreen ()
	{
		exitgame.SetActive (false);
		quickracebt.SetActive (false);
		bonusbt.SetActive (false);
		optionsbt.SetActive (false);
		
		
		mainmenubutton.SetActive (true);
		trophyroominfo.SetActive (true);
		trophyscreen.SetActive (true);
		
		
		mainmenuscreen.SetActive (false);
		careermode.SetActive (false);
		trophyscreenbutton.SetActive (false);
		
		ukdirt.SetActive (false);
		elite.SetActive (false);
		simstox.SetActive (false);
		combi.SetActive (false);
		rateit.SetActive (false);
		facebook.SetActive (false);
		combi.SetActive (false);
	}
	
	
	
	
	/// <summary>
	/// QuickRace shows the track list and its own back button, mainmenubuttonqr. It also hides the
	/// trophy screen objects in case they were left on.
	/// </summary>
	public void QuickRace ()
	{
		exitgame.SetActive (false);
		quickrace.SetActive (true);
		quickracebt.SetActive (false);
		bonusbt.SetActive (false);
		optionsbt.SetActive (false);
		
		
		mainmenubuttonqr.SetActive (true);
		
		trophyroominfo.SetActive (false);
		
		trophyscreen.SetActive (false);
		mainmenuscreen.SetActive (false);
		careermode.SetActive (false);
		trophyscreenbutton.SetActive (false);
		
		ljraceway.SetActive (true);
		madcowsbowl.SetActive (true);
		dodsraceway.SetActive (true);
		coventry.SetActive (true);
		cowdenbeath.SetActive (true);
		ipswich.SetActive (true);
		ballymena.SetActive (true);
		bellevue.SetActive (true);
		combiarena.SetActive (true);
		polos.SetActive (true);
		venray.SetActive (true);
		wimbledon.SetActive (true);
		wimbledonfig8.SetActive (true);
		
		ukdirt.SetActive (false);
		elite.SetActive (false);
		simstox.SetActive (false);
		combi.SetActive (false);
		rateit.SetActive (false);
		facebook.SetActive (false);
		combi.SetActive (false);
	}
	
	
	/// <summary>
	/// Bonus hides quickrace as well, then shows the bonus races with mainmenubuttonbo as the way
	/// back.
	/// </summary>
	public void Bonus ()
	{
		exitgame.SetActive (false);
		bonusscreen.SetActive (true);
		quickrace.SetActive (false);
		quickracebt.SetActive (false);
		bonusbt.SetActive (false);
		optionsbt.SetActive (false);
		
		
		mainmenubuttonbo.SetActive (true);
		
		mainmenuscreen.SetActive (false);
		careermode.SetActive (false);
		trophyscreenbutton.SetActive (false);
		
		fonetar.SetActive (true);
		foneshale.SetActive (true);
		venrayrc.SetActive (true);
		caravan.SetActive (true);
		crazyrace.SetActive (true);
		
		ukdirt.SetActive (false);
		elite.SetActive (false);
		simstox.SetActive (false);
		rateit.SetActive (false);
		facebook.SetActive (false);
		combi.SetActive (false);
	}
	
	
	public void Options ()
	{
		exitgame.SetActive (false);
		optionsscreen.SetActive (true);
		quickrace.SetActive (false);
		quickracebt.SetActive (false);
		bonusbt.SetActive (false);
		optionsbt.SetActive (false);
		
		
		// Options shares mainmenubuttonbo with the bonus screen, and MainMenu hides it on return
		// either way.
		mainmenubuttonbo.SetActive (true);
		
		mainmenuscreen.SetActive (false);
		careermode.SetActive (false);
		trophyscreenbutton.SetActive (false);
		
		controlsbt1.SetActive (true);
		controlsbt2.SetActive (true);
		
		changecamerafollow.SetActive (true);
		changecameratopdown.SetActive (true);
		
		ukdirt.SetActive (false);
		elite.SetActive (false);
		simstox.SetActive (false);
		combi.SetActive (false);
		rateit.SetActive (false);
		facebook.SetActive (false);
		
		// completed is only set by Update, so from the first frame onward it reflects a European
		// value above zero.
		if (completed)
		{
			changecamerachase.SetActive (true);
		}
	}
	
	/// <summary>
	/// The new value is saved at once, and Update reads it back on the next frame, so the field and
	/// the key stay in step.
	/// </summary>
	public void mobile ()
	{
		controls = 2;
		PlayerPrefs.SetFloat ("controls", controls);
		
	}
	
	public void tablet ()
	{
		controls = 1;
		PlayerPrefs.SetFloat ("controls", controls);
	}
	
	/// <summary>
	/// Saved as a float under "camera". The number chosen here is what Update copies back into
	/// cameranumber.
	/// </summary>
	public void FollowCam1 ()
	{
		cameranumber = 2;
		PlayerPrefs.SetFloat ("camera", cameranumber);	
		
		
		
	}
	
	public void ChaseView1 ()
	{
		cameranumber = 3;
		PlayerPrefs.SetFloat ("camera", cameranumber);	
		
	}
	
	public void TopDown1 ()
	{
		cameranumber = 1;
		PlayerPrefs.SetFloat ("camera", cameranumber);	
	}
	
	
	/// <summary>
	/// Each loader swaps to the named scene. Application.LoadLevel needs that scene to be in the
	/// build list.
	/// </summary>
	public void ljraceway1 ()
	{
		Application.LoadLevel("dirtoval2");
	}
	
	public void madcows1 ()
	{
		Application.LoadLevel("bangertest");
	}
	
	public void dods1 ()
	{
		Application.LoadLevel("BangerBigOval");
	}
	
	public void cov1 ()
	{
		Application.LoadLevel("cov2");
	}
	
	public void cow1 ()
	{
		Application.LoadLevel("Cowdie");
	}
	
	public void ips1 ()
	{
		Application.LoadLevel("Ipswich");
	}
	
	public void bally1 ()
	{
		Application.LoadLevel("Ballymena");
	}
	
	public void belle1 ()
	{
		Application.LoadLevel("Bellevue");
	}
	
	public void combi1 ()
	{
		Application.LoadLevel("dirtoval");
	}
	
	public void polos1 ()
	{
		Application.LoadLevel("bangerfig8");
	}
	
	public void venray1 ()
	{
		Application.LoadLevel("Venray");
	}
	
	public void wimbo1 ()
	{
		Application.LoadLevel("Wimbledon");
	}
	
	public void wimboeight1 ()
	{
		Application.LoadLevel("Wimbledon8");
	}
	
	/// <summary>
	/// These loaders back the buttons that Bonus shows.
	/// </summary>
	public void fonetarmac1 ()
	{
		Application.LoadLevel("VenrayFone");
	}
	
	public void foneshale1 ()
	{
		Application.LoadLevel("stockcartest");
	}
	
	public void venrayRC1 ()
	{
		Application.LoadLevel("VenrayRC");
	}
	
	public void caravanrace1 ()
	{
		Application.LoadLevel("CaravanRace");
	}
	
	
	public void crazyrace1 ()
	{
		Application.LoadLevel("crazyrace");
	}
	
	
	/// <summary>
	/// Backs the career2015 button that CareerScreen11 shows.
	/// </summary>
	public void career2015a ()
	{
		Application.LoadLevel("whitetoprace");
	}
	
	
	/// <summary>
	/// Application.Quit has no effect inside the editor.
	/// </summary>
	public void exitgame1 ()
	{
		Application.Quit();
	}
	
	/// <summary>
	/// The link handlers each hand a fixed address to Application.OpenURL. This one uses a market:
	/// URI, which Android passes to its store app.
	/// </summary>
	public void rateit1 ()
	{
		Application.OpenURL ("market://details?id=com.FennetecProductions.BangersPro");
	}
	
	public void elite1 ()
	{
		Application.OpenURL ("https://www.facebook.com/groups/ExampleMotorGroup/");
	}
	
	public void ukdirt1 ()
	{
		Application.OpenURL ("http://www.dirtnews.example/");
	}
	
	public void simstox1 ()
	{
		Application.OpenURL ("http://www.stockportal.example/Portal/news.php");
	}
	
	public void joingroup1 ()
	{
		Application.OpenURL ("https://www.facebook.com/groups/000000000000000/");
	}
	
	public void combibt ()
	{
		Application.OpenURL ("https://www.facebook.com/ExampleClubPage?fref=ts");
	}
	
}
