/*
 * Drives race-scene scripts through the Scene base's Run and checks the results through scene
 * text, component fields, object activity and PlayerPrefs. A shared setup script builds a two-car
 * race around a finish-line collider. Cross turns car names into finish-line trigger entries, so a
 * test can replay crossings in a chosen order. Later Run calls within a test continue the same
 * scene, and scripts that need a fresh one begin with clear.
 */
using UnityEngine;
using Xunit;

public class RaceTests : Scene
{
	/// <summary>
	/// Ends on one frame so the components have started before any crossing is replayed.
	/// </summary>
	const string Race = @"pref championshipnumber 3
		pref level 3
		object player CarController LapCounter
		tag player Player
		object ai1 AiCarControllerBangertest AudioController LapCounterAI
		tag ai1 AICar
		object finish positions1 Collider
		tag finish finishline
		set finish.positions1.loons true
		set finish.positions1.player player
		set finish.positions1.totallaps 2
		set finish.positions1.togo3 1
		frames 1
		";

	/// <summary>
	/// Each entry is followed by one frame so each crossing is handled before the next one starts;
	/// with no cars it returns an empty script.
	/// </summary>
	static string Cross (params string[] cars)
	{
		string commands = "";
		foreach (string car in cars)
		{
			commands += "trigger enter " + car + " finish\nframes 1\n";
		}
		return commands;
	}

	[Fact]
	public void WinnerScoresSixteenPointsAndAWin ()
	{
		Run (Race + Cross ("player"));
		Assert.Equal ("1", Text ("finish.p1position"));
		// The player's second crossing lands before ai1's second, which gives the player 16 points
		// and a win, and ai1 15.
		Run (Cross ("ai1", "player", "ai1"));
		Assert.Equal (16f, PlayerPrefs.GetFloat ("NewPoints"));
		Assert.Equal (16f, PlayerPrefs.GetFloat ("totalloonscore"));
		Assert.Equal (1, PlayerPrefs.GetInt ("loonwin"));
		Assert.Equal (16, PlayerPrefs.GetInt ("ChampionshipPoints-3-player"));
		Assert.Equal (15, PlayerPrefs.GetInt ("ChampionshipPoints-3-ai1"));
		Assert.True (Get<CarController> ("player").finished);
		Assert.True (Get<AiCarControllerBangertest> ("ai1").finished);
	}

	[Fact]
	public void SecondPlaceScoresNoWinAlertsBleepAndAWreckEndsTheRaceEarly ()
	{
		Run (Race + Cross ("ai1"));
		Assert.True (Get<AudioSource> ("finish.playbleep").isPlaying);
		// Here ai1 led from the start and its second crossing comes before the player's, so the
		// player places 2, scores 15 and gets no win.
		Run (Cross ("player", "ai1", "player"));
		Assert.Equal ("2", Text ("finish.p1position"));
		Assert.Equal (15f, PlayerPrefs.GetFloat ("NewPoints"));
		Assert.Equal (0, PlayerPrefs.GetInt ("loonwin"));
		// Builds a fresh race so the retire starts from a known state, with lap preset to 4; the
		// expected totallaps is then 7.
		Run ("clear\n" + Race + "set player.LapCounter.lap 4\nclick player.CarController.RetireFromRace\nframes 1");
		Assert.Equal (7f, Get<positions1> ("finish").totallaps);
	}

	[Fact]
	public void ChampionshipPositionsFromAllCarsLaps ()
	{
		string commands = "pref championshipracetotal 6\npref PlayerchampscoreKey 10.0\nobject player CarControllerFoneshale LapCounter\ntag player Player\nobject finish positionsChamp Collider\ntag finish finishline\n";
		// Registers car1 to car15, each on the positionsChamp field of the same name.
		for (int i = 1; i <= 15; i++)
		{
			commands += "object car" + i + " LapCounterAI AiCarControllerFone3shale WaypointProgressTrackerBanger\nset finish.positionsChamp.car" + i + " car" + i + "\n";
		}
		Run (commands + @"set finish.positionsChamp.player player
			set finish.positionsChamp.totallaps 2
			set finish.positionsChamp.togo3 2
			set finish.positionsChamp.nz true
			set finish.positionsChamp.championship true
			frames 1");
		Assert.Equal ("6", Text ("finish.championshipracetotal"));
		Assert.Equal (1, PlayerPrefs.GetInt ("racenumbernz"));
		// Car1 crosses twice before the player and then twice more, with no frame between the bare
		// trigger and the next crossing.
		Run (Cross ("car1", "car1", "player") + "trigger enter car1 finish\n" + Cross ("car1"));
		Assert.True (Get<AudioSource> ("finish.playbleep").isPlaying);
		Assert.Equal (16f, PlayerPrefs.GetFloat ("Car1champscoreKey"));
		Assert.True (Get<AiCarControllerFone3shale> ("car1").finished);
		Run (Cross ("player"));
		Assert.Equal ("2", Text ("finish.p1position"));
		Run (Cross ("player"));
		// The player's stored score rises from the preset 10 to 25, a gain of 15.
		Assert.Equal (25f, PlayerPrefs.GetFloat ("PlayerchampscoreKey"));
		Assert.True (Get<CarControllerFoneshale> ("player").finished);
	}

	[Fact]
	public void RaceCounterCountsAndMarksTheFinalRace ()
	{
		// The stored race 9 becomes 10, which equals the total, so this race is the final one and
		// Champquit3 is set.
		Run (@"pref championshipnumber 3
			pref racenumberloon3 9
			pref championshipracetotal 10
			object counter RaceNumberCounter
			set counter.RaceNumberCounter.loon true
			frames 1");
		Assert.Equal (1, PlayerPrefs.GetInt ("racenumberlooncareer"));
		Assert.Equal (10, PlayerPrefs.GetInt ("racenumberloon3"));
		Assert.Equal ("10", Text ("counter.championshipraces"));
		Assert.Equal ("10", Text ("counter.championshipracetotal"));
		Assert.Equal (1, PlayerPrefs.GetInt ("Champquit3"));
		// Neither scene sets a series flag, so the career counts stay at 1 and 0.
		Run ("clear\npref championshipnumber 4\nobject counter RaceNumberCounter\nframes 1\nclear\npref championshipnumber 2\nobject counter RaceNumberCounter\nframes 1");
		Assert.Equal (1, PlayerPrefs.GetInt ("racenumberlooncareer"));
		Assert.Equal (0, PlayerPrefs.GetInt ("racenumbernzcareer"));
	}

	[Fact]
	public void EachChampionshipIsOverOnItsOwnFinalRace ()
	{
		// Each tuple gives the championship, its stored race key, its final race number and which
		// series flag to set.
		foreach (var (championship, key, final, nz) in new[] { (1, "racenumbernz1", 6, true), (2, "racenumbernz2", 6, true), (5, "racenumbernz5", 12, true),
			(4, "racenumberloon4", 10, false), (6, "racenumberloon6", 10, false), (7, "racenumberloon7", 10, false), (8, "racenumberloon8", 4, false) })
		{
			// The first pass sets startnew to 1 and the second sets it to 0.
			foreach (int race in new[] { final - 2, final - 1 })
			{
				Run (@"clear
					pref championshipnumber " + championship + @"
					pref " + key + " " + race + @"
					pref startnew " + (race == final - 2 ? 1 : 0) + @"
					pref Champquit" + championship + @" 0
					object counter RaceNumberCounter
					set counter.RaceNumberCounter.nz " + nz + @"
					set counter.RaceNumberCounter.loon " + !nz + @"
					frames 1");
				// Only a stored value of final minus one reaches the final race. For example,
				// championship 8 stored at 3 sets Champquit8, but stored at 2 it does not.
				Assert.Equal (race == final - 1, PlayerPrefs.GetInt ("Champquit" + championship) == 1);
			}
		}
	}

	[Fact]
	public void CountdownShowsNextRaceAndHidesTheHudAfterTheFinish ()
	{
		Run (@"object car CarController
			object cd countdown
			set cd.countdown.loons true
			set cd.countdown.player car
			set cd.countdown.timeafterfinish 1
			active cd.nextrace false
			frames 10");
		Assert.Equal ("1", Text ("cd.waitingtext"));
		Assert.True (Active ("cd.hud"));
		// After 60 frames in total, the next-race object is shown and cdobj is hidden.
		Run ("frames 50");
		Assert.True (Active ("cd.nextrace"));
		Assert.False (Active ("cd.cdobj"));
		// The hud is still active 140 frames after the finish and is gone 20 frames later, along
		// with the camera.
		Run ("click car.CarController.RetireFromRace\nset car.CarController.finished true\nframes 140");
		Assert.True (Active ("cd.hud"));
		Run ("frames 20");
		Assert.False (Active ("cd.hud"));
		Assert.False (Active ("cd.camera"));
	}
}
