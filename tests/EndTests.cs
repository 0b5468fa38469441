/*
 * Drives the end-of-race, pause, penalty and stats scripts through the host's text commands, then
 * reads back PlayerPrefs, UI text, active flags and the requested scene. Each method builds a
 * small scene, runs frames or button clicks, and checks the stored results. Most methods reuse the
 * Table scene, and the looping cases start each run with the clear command so that one case's
 * prefs do not carry into the next.
 */
using UnityEngine;
using Xunit;

public class EndTests : Scene
{
	/// <summary>
	/// A player car tagged Player, two cars tagged AICar, a ScoreManager and an end screen whose
	/// restart and nextrace objects start switched off.
	/// </summary>
	const string Table = @"object playerloon Collider
		tag playerloon Player
		object ai1 Collider
		tag ai1 AICar
		object ai2 Collider
		tag ai2 AICar
		object scores ScoreManager
		object end ChampionshipSchedules
		active end.restart false
		active end.nextrace false
		";

	[Fact]
	public void EndOfRaceScreenSavesTheStandingAndRequestsTheNextTrack ()
	{
		// With no prefs, the end screen shows restart and "Race Over" rather than next race.
		Run (Table + "frames 1");
		Assert.True (Active ("end.restart"));
		Assert.False (Active ("end.nextrace"));
		Assert.Equal ("Race Over", Text ("end.message"));
		// Championship 3 ends at race 10. With points 100, 90 and 120, ai2 leads, so the player is
		// second.
		Run (@"clear
			pref championshipnumber 3
			pref racenumberloon3 10
			pref ChampionshipPoints-3-playerloon 100
			pref ChampionshipPoints-3-ai1 90
			pref ChampionshipPoints-3-ai2 120
			" + Table + "frames 1");
		Assert.True (Active ("end.nextrace"));
		Assert.Equal ("Skegness Championship Completed", Text ("end.message"));
		Assert.Equal (2, PlayerPrefs.GetInt ("ChampPos3"));
		Assert.Equal (100, PlayerPrefs.GetInt ("ChampionshipPoints3temp"));
		// Leaving Champ3 at 0 marks the championship as not won.
		Assert.Equal (1, PlayerPrefs.GetInt ("Champquit3"));
		Assert.Equal (0, PlayerPrefs.GetInt ("Champ3"));
		Run ("click end.ChampionshipSchedules.NextRace");
		Assert.Equal ("NZvsLoonsMainMenu", Requested);
		// Raising the player to 130 puts them above ai2's 120, and one frame later Champ3 becomes
		// 1.
		Run ("pref ChampionshipPoints-3-playerloon 130\nframes 1");
		Assert.Equal (1, PlayerPrefs.GetInt ("Champ3"));
	}

	[Fact]
	public void ScoreManagerRanksTheCarsMostPointsFirst ()
	{
		// Points 30, 45 and 10 give ai1 first, the player second and ai2 third.
		Run (@"pref championshipnumber 5
			pref ChampionshipPoints-5-playerloon 30
			pref ChampionshipPoints-5-ai1 45
			pref ChampionshipPoints-5-ai2 10
			" + Table + @"set scores.ScoreManager.playerName 323 Race Driver
			frames 1");
		ScoreManager scores = Object.FindObjectOfType<ScoreManager> ();
		scores.SavePlayerPoints ();
		// The player's standing is found under the name set on playerName, not under the car's
		// key.
		Assert.Equal (2, scores.GetPlayerPosition ("323 Race Driver", "kills"));
		Assert.Equal (1, scores.GetPlayerPosition ("ai1", "kills"));
		// A name that is not in the standing gives 0.
		Assert.Equal (0, scores.GetPlayerPosition ("Race Driver", "kills"));
		Assert.Equal (2, PlayerPrefs.GetInt ("ChampionshipPosition-5-playerloon"));
		Assert.Equal (3, PlayerPrefs.GetInt ("ChampionshipPosition-5-ai2"));
		Assert.Equal (2, PlayerPrefs.GetInt ("ChampPos5"));
	}

	[Fact]
	public void NextRaceAlternatesTracksUntilTheFinalRace ()
	{
		// Each case gives the championship, its race-number key, the race reached and the scene
		// that NextRace should request.
		foreach (var (championship, key, race, scene) in new[] {
			(5, "racenumbernz5", 3, "NZrotura"), (5, "racenumbernz5", 4, "NZpalmerston"), (5, "racenumbernz5", 12, "NZvsLoonsMainMenu"),
			(6, "racenumberloon6", 5, "LoonSkegness"), (6, "racenumberloon6", 8, "LoonMildenhall"), (6, "racenumberloon6", 10, "NZvsLoonsMainMenu"),
			(1, "racenumbernz1", 5, "NZrotura"), (1, "racenumbernz1", 6, "NZvsLoonsMainMenu"), (7, "racenumberloon7", 9, "LoonLynn"),
			(8, "racenumberloon8", 3, "0"), (8, "racenumberloon8", 4, "NZvsLoonsMainMenu") })
		{
			Run ("clear\npref Penalty 1\npref championshipnumber " + championship + "\npref " + key + " " + race + "\n" + Table + "frames 1\nclick end.ChampionshipSchedules.NextRace");
			Assert.Equal (scene, Requested);
			// Penalty is cleared only when the request returns to the championship menu, and is
			// otherwise kept at 1.
			Assert.Equal (scene == "NZvsLoonsMainMenu" ? 0 : 1, PlayerPrefs.GetInt ("Penalty"));
		}
	}

	[Fact]
	public void PauseStopsTimeAndTheMenuButtonsLeaveProperly ()
	{
		Run (@"pref championshipnumber 3
			pref mode 1
			object chase VehicleCameraFollow
			object pause PauseMenu
			set pause.PauseMenu.chase chase
			active pause.retire false
			frames 1");
		// The -1 default shows that one frame of PauseMenu writes Champquit3 as 0, and Penalty is
		// read back as 1.
		Assert.Equal (0, PlayerPrefs.GetInt ("Champquit3", -1));
		Assert.Equal (1, PlayerPrefs.GetInt ("Penalty"));
		// The first click pauses: time and sound stop, the chase camera is told to pause, and
		// retire is shown. The second click undoes these.
		Run ("click pause.PauseMenu.Pause");
		Assert.Equal (0f, Time.timeScale);
		Assert.Equal (0f, AudioListener.volume);
		Assert.True (Get<VehicleCameraFollow> ("chase").paused);
		Assert.True (Active ("pause.retire"));
		Run ("click pause.PauseMenu.Pause");
		Assert.Equal (1f, Time.timeScale);
		Assert.False (Get<VehicleCameraFollow> ("chase").paused);
		Assert.False (Active ("pause.retire"));
		// Restart stores the restart flag and requests scene "0".
		Run ("click pause.PauseMenu.Restart\nframes 1");
		Assert.Equal (1, PlayerPrefs.GetInt ("restart"));
		Assert.Equal ("0", Requested);
		Run ("click pause.PauseMenu.QuitChampionship");
		Assert.Equal (0, PlayerPrefs.GetInt ("Penalty"));
		Assert.Equal (1, PlayerPrefs.GetInt ("Champquit3"));
		Assert.Equal ("NZvsLoonsMainMenu", Requested);
		// MainMenubt clears both Penalty and wf before it leaves.
		Run ("pref Penalty 1\npref wf 3\nclick pause.PauseMenu.MainMenubt");
		Assert.Equal (0, PlayerPrefs.GetInt ("Penalty"));
		Assert.Equal (0, PlayerPrefs.GetInt ("wf"));
		Assert.Equal ("BangersUnlimited2MainMenu", Requested);
	}

	[Fact]
	public void LeavingWithoutExitingCostsSixteenPointsOnceAndBlinks ()
	{
		Run (@"pref Penalty 1
			pref championshipnumber 3
			pref ChampionshipPoints-3-playerloon 40
			object penalty PenaltyForNotExiting
			active penalty.penaltysound false
			frames 1");
		// 40 - 16 = 24, and the -1 default shows that Penalty was written back as 0, so the
		// penalty is taken once.
		Assert.Equal (24, PlayerPrefs.GetInt ("ChampionshipPoints-3-playerloon"));
		Assert.Equal (0, PlayerPrefs.GetInt ("Penalty", -1));
		Assert.Equal ("", Text ("penalty.message"));
		// The message and sound show only after the frames run, and the points stay at 24, so the
		// deduction is not repeated.
		Run ("frames 60");
		Assert.StartsWith ("You Didn't Exit", Text ("penalty.message"));
		Assert.Equal (Color.red, Get<UnityEngine.UI.Text> ("penalty.message").color);
		Assert.True (Active ("penalty.penaltysound"));
		Assert.Equal (24, PlayerPrefs.GetInt ("ChampionshipPoints-3-playerloon"));
	}

	[Fact]
	public void PenaltyFallsOnTheSeriesPlayerKey ()
	{
		// Championships 1, 2 and 5 charge HumanCar, 4 and 6 charge playerloon, and 7 and 0 charge
		// neither key.
		foreach (var (championship, car) in new[] { (1, "HumanCar"), (2, "HumanCar"), (5, "HumanCar"), (4, "playerloon"), (6, "playerloon"), (7, null), (0, null) })
		{
			string key = "ChampionshipPoints-" + championship + "-" + (car ?? "playerloon");
			Run ("clear\npref Penalty 1\npref championshipnumber " + championship + "\npref " + key + " 20\nobject penalty PenaltyForNotExiting\nframes 1");
			// 20 - 16 = 4 where a car is charged. Where none is, the playerloon key keeps its 20.
			Assert.Equal (car == null ? 20 : 4, PlayerPrefs.GetInt (key));
		}
	}

	[Fact]
	public void StatsScreensShowBestPointsCareerTotalsAndAverage ()
	{
		// Each championship's temp score is its latest result, and ChampionshipNPoints is its
		// stored best.
		Run (@"pref ChampionshipPoints1temp 50
			pref Championship1Points 40
			pref ChampionshipPoints5temp 10
			pref Championship5Points 30
			pref totalloonscore 85.0
			pref racenumberlooncareer 10
			pref loonwin 2
			pref totalnzscore 30.0
			pref racenumbernzcareer 4
			pref level 1
			object champ ChampStats
			object race RaceStats
			set race.RaceStats.loons true
			object nz CarStatsNZ
			frames 1");
		Assert.Equal ("50 / 96", Text ("champ.championship1t"));
		// The temp score of 50 beats the stored 40, so it is shown and saved as the new best.
		Assert.Equal (50, PlayerPrefs.GetInt ("Championship1Points"));
		// 10 does not beat 30, so the stored best is shown and kept.
		Assert.Equal ("30 / 192", Text ("champ.championship5t"));
		// 85 points over 10 races is 8.50. The NZ average below is 30 / 4 = 7.5.
		Assert.Equal ("8.50", Text ("race.average"));
		Assert.Equal ("85", Text ("race.points"));
		Assert.Equal ("2", Text ("race.tlwins"));
		Assert.Equal (7.5f, Get<CarStatsNZ> ("nz").averagescore);
	}
}
