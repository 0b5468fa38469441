/*
 * Checks the menu scripts through clicks, taps and frames: which panels each button shows or
 * hides, which PlayerPrefs values it saves and which scene it requests through the stub's
 * Application. Saved values are kept across clear, so several tests lean on values an earlier run
 * saved. Int and float keys stay apart, so each read uses the same type the menu saved.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : Scene
{
	[Fact]
	public void MainMenuSwitchesScreensHidesCanvasAndPagesInstructions ()
	{
		// Career is expected to hide the canvas and the main buttons at once. The canvas and
		// instructions are expected back 26 frames later.
		Run (@"object menu MainMenuController
			frames 30
			click menu.MainMenuController.Career
			frames 1");
		Assert.True (Active ("menu.career"));
		Assert.False (Active ("menu.mainmenubuttons"));
		Assert.False (Active ("menu.canvas"));
		Run ("frames 26");
		Assert.True (Active ("menu.canvas"));
		Assert.True (Active ("menu.instructionstext"));
		Assert.True (Active ("menu.flashobj"));
		// Four InstructionNext presses are expected to save instructions 2 and show back1. On the
		// next frame the instruction text hides, and one more press shows page instructions1 with
		// instructionnumber back at 1.
		for (int press = 1; press <= 4; press++)
		{
			Run ("click menu.MainMenuController.InstructionNext\nframes 1");
		}
		Assert.Equal (2, PlayerPrefs.GetInt ("instructions"));
		Assert.True (Active ("menu.back1"));
		Run ("frames 1");
		Assert.False (Active ("menu.instructionstext"));
		Run ("click menu.MainMenuController.InstructionNext\nframes 2");
		Assert.True (Active ("menu.instructions1"));
		Assert.Equal (1, Get<MainMenuController> ("menu").instructionnumber);
	}

	[Fact]
	public void MainMenuLoadsSaveTheModeAndRequestTheScene ()
	{
		Run (@"object menu MainMenuController
			frames 1
			click menu.MainMenuController.loadlynn8wf");
		// loadlynn8wf saves wf 1 and requests lynn8. rebel10 saves wf 5 and zeroes rebelraces and
		// complete; these are read with -1 defaults, so a stored 0 is told apart from a missing
		// key.
		Assert.Equal (1, PlayerPrefs.GetInt ("wf"));
		Assert.Equal ("lynn8", Requested);
		Run ("click menu.MainMenuController.rebel10");
		Assert.Equal (5, PlayerPrefs.GetInt ("wf"));
		Assert.Equal (0, PlayerPrefs.GetInt ("rebelraces", -1));
		Assert.Equal (0, PlayerPrefs.GetInt ("complete", -1));
		Assert.Equal ("RebelTarmacNew", Requested);
		// load3inarow picks one of three numbered scenes at random. Over 100 clicks, the chance of
		// never seeing one of them is about 3 times (2/3) to the 100th, under 1e-17. The numbers
		// arrive as text because the stub's LoadLevel(int) passes index.ToString() on.
		var scenes = new System.Collections.Generic.HashSet<string> ();
		for (int i = 0; i < 100; i++)
		{
			Run ("click menu.MainMenuController.load3inarow");
			scenes.Add (Requested);
		}
		Assert.Equal (3, PlayerPrefs.GetInt ("wf"));
		Assert.Equal (new[] { "26", "27", "28" }, scenes.OrderBy (x => x));
		Run ("click menu.MainMenuController.Survival");
		// Survival stores wf 0, and the -1 default shows that the value was written.
		Assert.Equal (0, PlayerPrefs.GetInt ("wf", -1));
	}

	[Fact]
	public void DifficultyButtonsSaveTheLevelThatTheCarsRead ()
	{
		// level1 is clicked before any car exists, so each car reads the saved level when it is
		// built: multiplier 40, verticallevel 0.5 and the skill text Rookie.
		Run (@"object menu MainMenuController
			click menu.MainMenuController.level1
			object car CarController
			object ai AiCarControllerBangertest AudioController
			set ai.AiCarControllerBangertest.loon true
			object nz AiCarControllerFone3shale WaypointProgressTrackerBanger
			set nz.AiCarControllerFone3shale.nz true
			frames 1");
		Assert.Equal (40, Get<CarController> ("car").multiplier);
		Assert.Equal (0.5f, Get<AiCarControllerBangertest> ("ai").verticallevel);
		Assert.Equal ("Rookie", Text ("ai.skill"));
		Assert.Equal ("Rookie", Text ("nz.skill"));
		Run (@"object options NZoptionscreen
			click options.NZoptionscreen.hard
			object rebel MainMenuRebel
			object champs MainMenuNZvsLoons");
		// The options screen saves level as a float, so it is read with GetFloat. The stub's
		// PlayerPrefs gives the default for an int read of a float key, and the int saves below
		// replace the float.
		Assert.Equal (3f, PlayerPrefs.GetFloat ("level"));
		Run ("click rebel.MainMenuRebel.level2");
		Assert.Equal (2, PlayerPrefs.GetInt ("level"));
		Run ("click champs.MainMenuNZvsLoons.level4");
		Assert.Equal (4, PlayerPrefs.GetInt ("level"));
		Run ("active options.adaptiveimageoff false\nframes 1");
		Assert.True (Active ("options.adaptiveimageoff"));
	}

	[Fact]
	public void SecondMainMenuSwitchesPanelsSavesChoicesAndLoads ()
	{
		// QuickRace shows ljraceway over the main screen. changecamerachase stays hidden in
		// Options unless European is saved, as the last run shows.
		Run (@"object menu MainMenuNew
			frames 1
			click menu.MainMenuNew.QuickRace");
		Assert.True (Active ("menu.ljraceway"));
		Assert.False (Active ("menu.mainmenuscreen"));
		Run ("click menu.MainMenuNew.Options");
		Assert.True (Active ("menu.optionsscreen"));
		Assert.False (Active ("menu.changecamerachase"));
		Run (@"click menu.MainMenuNew.mobile
			click menu.MainMenuNew.FollowCam1
			click menu.MainMenuNew.ljraceway1");
		// mobile and FollowCam1 are expected to save controls and camera as floats of 2, and
		// ljraceway1 requests dirtoval2.
		Assert.Equal (2f, PlayerPrefs.GetFloat ("controls"));
		Assert.Equal (2f, PlayerPrefs.GetFloat ("camera"));
		Assert.Equal ("dirtoval2", Requested);
		Run (@"click menu.MainMenuNew.MainMenu
			click menu.MainMenuNew.rateit1
			click menu.MainMenuNew.exitgame1");
		Assert.True (Active ("menu.mainmenuscreen"));
		Assert.False (Active ("menu.ljraceway"));
		Assert.StartsWith ("market://", Application.urlOpened);
		Assert.True (Application.quitRequested);
		Run (@"clear
			pref European 1
			object menu MainMenuNew
			frames 1
			click menu.MainMenuNew.Options");
		Assert.True (Active ("menu.changecamerachase"));
	}

	[Fact]
	public void ChampionshipMenuStartsContinuesAndWipes ()
	{
		// Choosing Skegness only selects championship 3 and mode 1 and shows startchampionship.
		// startchamp then requests LoonSkegness and saves startnew 1.
		Run (@"object menu MainMenuNZvsLoons
			frames 1
			click menu.MainMenuNZvsLoons.loadskegnesstrk");
		Assert.True (Active ("menu.startchampionship"));
		Assert.Equal (3, PlayerPrefs.GetInt ("championshipnumber"));
		Assert.Equal (1, PlayerPrefs.GetInt ("mode"));
		Run ("click menu.MainMenuNZvsLoons.startchamp");
		Assert.Equal ("LoonSkegness", Requested);
		Assert.Equal (1, PlayerPrefs.GetInt ("startnew"));
		// The Rotorua start and the Champquit values stay saved through the clears. With them,
		// choosing Skegness on a fresh menu is expected to show continuechamp.
		Run (@"pref Champquit3 0
			clear
			object menu MainMenuNZvsLoons
			frames 1
			click menu.MainMenuNZvsLoons.loadRotoruatrk
			click menu.MainMenuNZvsLoons.startchamp
			pref Champquit1 1
			clear
			object menu MainMenuNZvsLoons
			active menu.continuechamp false
			frames 1
			click menu.MainMenuNZvsLoons.loadskegnesstrk
			frames 1");
		Assert.True (Active ("menu.continuechamp"));
		Run ("click menu.MainMenuNZvsLoons.conchamp");
		Assert.Equal ("LoonSkegness", Requested);
		// loadRotorua is expected to go straight to NZrotura and save championshipnumber 0, not
		// start a championship.
		Run ("click menu.MainMenuNZvsLoons.loadRotorua");
		Assert.Equal (0, PlayerPrefs.GetInt ("championshipnumber", -1));
		Assert.Equal ("NZrotura", Requested);
		// deleteprogress is expected to leave no saved value at all and to request scene "0".
		Run ("click menu.MainMenuNZvsLoons.deleteprogress\nframes 1");
		Assert.Empty (PlayerPrefs.List ());
		Assert.Equal ("0", Requested);
	}

	[Fact]
	public void ContinueLoadsTheTrackTheChampionshipStartedOn ()
	{
		// Each entry is a button, a saved race number and the expected scene. The single-track
		// championships continue on their own track at race 0, while loadNZChamp at races 2 and 3
		// and loadLoonChamp at race 4 land on the scenes listed.
		var starts = new[] {
			("loadRotoruatrk", 0, "NZrotura"), ("loadPalmerstontrk", 0, "NZpalmerston"),
			("loadskegnesstrk", 0, "LoonSkegness"), ("loadmildenhalltrk", 0, "LoonMildenhall"),
			("loadlynntrk", 0, "LoonLynn"), ("loadNZChamp", 2, "NZpalmerston"),
			("loadNZChamp", 3, "NZrotura"), ("loadLoonChamp", 4, "LoonMildenhall") };
		foreach (var (button, race, scene) in starts)
		{
			Run (@"clear
				object menu MainMenuNZvsLoons
				click menu.MainMenuNZvsLoons." + button + @"
				click menu.MainMenuNZvsLoons.startchamp
				clear
				pref racenumbernz5 " + race + @"
				pref racenumberloon6 " + race + @"
				object menu MainMenuNZvsLoons
				click menu.MainMenuNZvsLoons.conchamp");
			Assert.Equal (scene, Requested);
		}
	}

	[Fact]
	public void ChoosingAChampionshipSavesItsRaceTotal ()
	{
		var totals = new[] { ("loadRotoruatrk", 6), ("loadPalmerstontrk", 6), ("loadskegnesstrk", 10),
			("loadmildenhalltrk", 10), ("loadNZChamp", 12), ("loadLoonChamp", 10), ("loadlynntrk", 10), ("loadBritish", 4) };
		// One menu serves every click, and each choice is expected to overwrite
		// championshipracetotal with its own count.
		Run ("object menu MainMenuNZvsLoons\nframes 1");
		foreach (var (button, total) in totals)
		{
			Run ("click menu.MainMenuNZvsLoons." + button);
			Assert.Equal (total, PlayerPrefs.GetInt ("championshipracetotal"));
		}
	}

	[Fact]
	public void RebelMenuSwitchesPanelsAndLoadsTracks ()
	{
		Run (@"object menu MainMenuRebel
			frames 1
			click menu.MainMenuRebel.optionsbt");
		Assert.True (Active ("menu.options"));
		Assert.False (Active ("menu.mainmenu"));
		// The wf 3 saved before loadbuxton is expected to be reset to 0. rebel10 saves wf 5 and
		// requests one of scenes 30 to 32.
		Run ("pref wf 3\nclick menu.MainMenuRebel.loadbuxton");
		Assert.Equal (0, PlayerPrefs.GetInt ("wf", -1));
		Assert.Equal ("RebelBuxton", Requested);
		Run ("click menu.MainMenuRebel.rebel10");
		Assert.Equal (5, PlayerPrefs.GetInt ("wf"));
		Assert.Contains (Requested, new[] { "30", "31", "32" });
	}

	/// <summary>
	/// Makes one GUITexture per name, each 100 by 100 pixels, laid out left to right. Tile i covers
	/// x from i*100 to i*100+100, so a touch at x 150 lands on the second tile.
	/// </summary>
	static void Tiles (params string[] names)
	{
		for (int i = 0; i < names.Length; i++)
		{
			Run ("object " + names[i] + " GUITexture\nset " + names[i] + ".GUITexture.pixelInset " + (i * 100) + ",0,100,100");
		}
	}

	[Fact]
	public void TouchMenusLoadTheTouchedTileAndQuitOnExit ()
	{
		// A touch at 150,50 hits track2 and is expected to load dirtoval with the loading screen
		// shown; a touch at 550 hits Exit.
		Tiles ("track1", "track2", "track3", "track4", "track5", "Exit");
		Run (@"object menu mainmenuBanger
			active menu.loading false
			touch 150 50
			frames 1");
		Assert.Equal ("dirtoval", Requested);
		Assert.True (Active ("menu.loading"));
		Run ("touch 550 50\nframes 1");
		Assert.True (Application.quitRequested);
		Run ("clear");
		Tiles ("track1", "track2", "track3", "track4", "track5", "track6", "track7", "track8", "track9", "Exit");
		Run ("object menu mainmenuHover\ntouch 50 50\nframes 1");
		Assert.Equal ("hovercraft2", Requested);
		Run ("clear\npref Goal1 1\npref Goal2 1");
		// With Goal1 and Goal2 saved, bonusgame is the tenth tile, at x 900 to 1000. Touching it
		// is expected to request cartennis and leave no saved value at all.
		Tiles ("track1", "track2", "track3", "track4", "track5", "track6", "track7", "track8", "track9", "bonusgame", "Exit");
		Run ("object menu mainmenuMR\ntouch 950 50\nframes 1");
		Assert.Equal ("cartennis", Requested);
		Assert.Empty (PlayerPrefs.List ());
	}

	[Fact]
	public void CareerModeLoadsTheSceneOfTheSavedLevel ()
	{
		// Level 3 with National saved is expected to request bluetoprace and show crazyrace.
		// CareerModeNew at level 10 is expected to request nationaltoprace.
		Run (@"pref level 3
			pref National 1
			object career CareerMode
			active career.crazyrace false
			frames 1
			click career.CareerMode.careermode");
		Assert.Equal ("bluetoprace", Requested);
		Assert.True (Active ("career.crazyrace"));
		Run (@"clear
			pref level 10
			object career CareerModeNew
			frames 1
			click career.CareerModeNew.careermode");
		Assert.Equal ("nationaltoprace", Requested);
	}

	[Fact]
	public void TrackListAppearsOneEntryAtATimeAndMenuButtonShowsTheMenu ()
	{
		// back starts the list: track1 is expected after 11 frames and track12 by frame 121, one
		// entry at a time. A second back hides the entries again and resets appear to 0.
		Run (@"object list AnimateCanvas
			click list.AnimateCanvas.back
			frames 11");
		Assert.True (Active ("list.track1"));
		Assert.False (Active ("list.track2"));
		Run ("frames 110");
		Assert.True (Active ("list.track12"));
		Run ("click list.AnimateCanvas.back");
		Assert.False (Active ("list.track1"));
		Assert.Equal (0f, Get<AnimateCanvas> ("list").appear);
		Run (@"object button mainmenupressed
			active button.MainMenuObj false
			click button.mainmenupressed.MainMenu");
		Assert.True (Active ("button.MainMenuObj"));
	}

	[Fact]
	public void SoundOptionsCycleSaveAndShowTheirImages ()
	{
		// imageoff starts hidden and is expected to show once the saved bleeper setting is read.
		// addon stores bleeper 1 as a float, squeal stores 2, and medium stores howoften 15 as an
		// int.
		Run (@"object bleeper PositionBleeper
			active bleeper.imageoff false
			frames 1");
		Assert.True (Active ("bleeper.imageoff"));
		Run ("click bleeper.PositionBleeper.addon");
		Assert.Equal (1f, PlayerPrefs.GetFloat ("bleeper"));
		Assert.True (Active ("bleeper.imageon"));
		Assert.False (Active ("bleeper.imageoff"));
		Run ("click bleeper.PositionBleeper.squeal");
		Assert.Equal (2f, PlayerPrefs.GetFloat ("squeal"));
		Assert.True (Active ("bleeper.squealimageoff"));
		Run ("click bleeper.PositionBleeper.medium");
		Assert.Equal (15, PlayerPrefs.GetInt ("howoften"));
		// The options screen's addon is expected to move bleeper from the 1 saved above to 2.
		Run (@"object options NZoptionscreen
			active options.adaptiveimageon false
			frames 1
			click options.NZoptionscreen.addon
			frames 1");
		Assert.True (Active ("options.imageoff"));
		Assert.Equal (2f, PlayerPrefs.GetFloat ("bleeper"));
		Assert.True (Active ("options.adaptiveimageon"));
		// Each adaptiveadd click flips which of the two adaptive images is shown.
		Run ("click options.NZoptionscreen.adaptiveadd\nframes 1");
		Assert.True (Active ("options.adaptiveimageoff"));
		Run ("click options.NZoptionscreen.adaptiveadd\nframes 2");
		Assert.True (Active ("options.adaptiveimageon"));
	}

	[Fact]
	public void LiveryPickersStepApplyAndSaveTheLivery ()
	{
		// With 18 liveries, four right clicks are expected to save livery 4 and cartype 1, put
		// material 4 on the body and on rrcs, and move sapphirecar to inview's z of 5.
		Run (@"object picker ChangeLiverySaloon Renderer
			set picker.ChangeLiverySaloon.materials 18
			set picker.ChangeLiverySaloon.resetback 18
			set picker.inview.Transform.position 0,0,5
			frames 1");
		for (int i = 0; i < 4; i++)
		{
			Run ("click picker.ChangeLiverySaloon.rightlivery");
		}
		Run ("frames 1");
		ChangeLiverySaloon picker = Get<ChangeLiverySaloon> ("picker");
		Assert.Equal (4, PlayerPrefs.GetInt ("livery"));
		Assert.Equal (1, PlayerPrefs.GetInt ("cartype"));
		Assert.Same (picker.materials[4], Get<Renderer> ("picker").sharedMaterial);
		Assert.Same (picker.materials[4], Get<Renderer> ("picker.rrcs").sharedMaterial);
		Assert.Equal (5f, Host.Find ("picker.sapphirecar").transform.position.z);
		// The saved liverynz 8 plus one right click gives 9, and this livery is expected to hide
		// airfilter.
		Run (@"object nz NZliveryMainMenu
			set nz.NZliveryMainMenu.materials 16
			set nz.NZliveryMainMenu.resetback 16
			pref liverynz 8
			frames 1
			click nz.NZliveryMainMenu.rightlivery
			frames 1");
		Assert.Equal (9, PlayerPrefs.GetInt ("liverynz"));
		Assert.False (Active ("nz.airfilter"));
		Assert.Same (Get<NZliveryMainMenu> ("nz").materials[9], Get<Renderer> ("nz.w").sharedMaterial);
		// livery 0 is saved before the clear, so one left click from 0 is expected to wrap round
		// to 17, the last of 18.
		Run ("pref livery 0\nclear\nobject picker ChangeLiverySaloon Renderer\nset picker.ChangeLiverySaloon.materials 18\nset picker.ChangeLiverySaloon.resetback 18\nframes 1\nclick picker.ChangeLiverySaloon.leftlivery\nframes 1");
		Assert.Equal (17, PlayerPrefs.GetInt ("livery"));
	}

	[Fact]
	public void RaceCarsWearTheSavedLiveryAndBody ()
	{
		// Each expected material index is the saved number modulo that component's material count:
		// livery 9 over 4 gives 1, liverynz 17 over 16 gives 1, 9 over 12 gives 9, and 9 over 5
		// gives 4. cartype 1 is expected to show the sapphire body and hide the mondeo.
		Run (@"pref livery 9
			pref liverynz 17
			pref cartype 1
			object skin playersSkin Renderer
			set skin.playersSkin.materials 4
			object nz NZlivery Renderer
			set nz.NZlivery.materials 16
			active nz.airfilter false
			object loon NZvsLoonLivery Renderer
			set loon.NZvsLoonLivery.materials 12
			object your YourLivery Renderer
			set your.YourLivery.granada true
			set your.YourLivery.materials 5
			object body Carselection
			object wheels MoveFrontWheels
			set wheels.moveto.Transform.position 1,0,2
			frames 1");
		Assert.Same (Get<playersSkin> ("skin").materials[1], Get<Renderer> ("skin.rendinside").sharedMaterial);
		Assert.Same (Get<NZlivery> ("nz").materials[1], Get<Renderer> ("nz.w").sharedMaterial);
		Assert.True (Active ("nz.airfilter"));
		Assert.Same (Get<NZvsLoonLivery> ("loon").materials[9], Get<Renderer> ("loon.rrcs").sharedMaterial);
		Assert.True (Get<NZvsLoonLivery> ("loon").mondeo);
		Assert.Same (Get<YourLivery> ("your").materials[4], Get<Renderer> ("your").sharedMaterial);
		Assert.False (Active ("body.mondeo"));
		Assert.True (Active ("body.sapphire"));
		Assert.Equal (new Vector3 (1, 0, 2), Host.Find ("wheels.wheel").transform.position);
	}
}
