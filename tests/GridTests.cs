/*
 * Checks how the grid scripts place cars at the start. RandomGrid fills slots in groups whose
 * order comes from the saved race number. CarstatsAndGrade puts the player on a slot, a roof and a
 * release delay picked from the saved championship standing.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GridTests : Scene
{
	/// <summary>
	/// Builds a scene script: the player, cars ai1 to aiN tagged AICar, and a RandomGrid whose
	/// slots pos1 to pos16 sit at x = 1 to 16. A car's x after placing is therefore its slot
	/// number.
	/// </summary>
	static string Grid (int cars)
	{
		string commands = "object player Collider\ntag player Player\n";
		for (int i = 1; i <= cars; i++)
		{
			commands += "object ai" + i + " Collider\ntag ai" + i + " AICar\n";
		}
		commands += "object grid RandomGrid\n";
		for (int i = 1; i <= 16; i++)
		{
			commands += "set grid.pos" + i + ".Transform.position " + i + ",0,0\n";
		}
		return commands + "frames 1";
	}

	static float Slot (string car)
	{
		return Host.Find (car).transform.position.x;
	}

	[Fact]
	public void RandomGridPlacesThePlayerThenTheAiCarsByGroup ()
	{
		// Championship 1, race 5 is expected to put the player and ai1 to ai4 in slots 7 to 11 and
		// ai5 in slots 12 to 16, with all seven cars in different slots.
		Run ("pref championshipnumber 1\npref racenumbernz1 5\n" + Grid (6));
		Assert.InRange (Slot ("player"), 7, 11);
		Assert.True (new[] { "ai1", "ai2", "ai3", "ai4" }.All (car => Slot (car) >= 7 && Slot (car) <= 11));
		Assert.InRange (Slot ("ai5"), 12, 16);
		Assert.Equal (7, new[] { "player", "ai1", "ai2", "ai3", "ai4", "ai5", "ai6" }.Select (Slot).Distinct ().Count ());
	}

	[Fact]
	public void RaceNumberPicksTheGroupOrder ()
	{
		// Each case is a race number, the first group's start slot and the second group's start
		// slot, and each group is checked over six slots, from start to start + 5. Races 1 and 4
		// agree, as do races 3 and 0, which matches the race number modulo 3.
		foreach (var (race, first, second) in new[] { (1, 1, 7), (4, 1, 7), (2, 7, 12), (3, 12, 1), (0, 12, 1) })
		{
			Run ("clear\npref racenumbernzcareer " + race + "\n" + Grid (10));
			Assert.InRange (Slot ("player"), first, first + 5);
			Assert.InRange (Slot ("ai6"), second, second + 5);
		}
	}

	/// <summary>
	/// Positions along x mark the five start slots in order: superstar 1, red 2, blue 3, yellow 4,
	/// white 5. p1 and p2 along z are the championship places.
	/// </summary>
	const string Grade = @"object player CarController releasecars
		tag player Player
		object ai1 Collider
		tag ai1 AICar
		object grade CarstatsAndGrade
		set grade.CarstatsAndGrade.loons true
		set grade.CarstatsAndGrade.player player
		set grade.CarstatsAndGrade.playercar player
		set grade.superstar.Transform.position 1,0,0
		set grade.red.Transform.position 2,0,0
		set grade.blue.Transform.position 3,0,0
		set grade.yellow.Transform.position 4,0,0
		set grade.white.Transform.position 5,0,0
		set grade.p1.Transform.position 0,0,1
		set grade.p2.Transform.position 0,0,2
		active grade.redroof false
		";

	[Fact]
	public void GradePlacesThePlayerShowsTheRoofAndHoldsTheCar ()
	{
		// Standing 5 with cartype 0 is expected to pick slot 2 and redroof rather than the
		// s-prefixed roof, and to hold the car kinematic until a release of 8.
		Run ("pref championshipnumber 3\npref ChampPos3 5\npref cartype 0\n" + Grade + "active grade.sredroof false\nframes 1");
		Assert.Equal (2f, Slot ("player"));
		Assert.True (Active ("grade.redroof"));
		Assert.False (Active ("grade.sredroof"));
		Assert.Equal (8f, Get<releasecars> ("player").release);
		Assert.True (Get<Rigidbody> ("player").isKinematic);
		Run ("frames 8 1");
		Assert.False (Get<Rigidbody> ("player").isKinematic);
		// Saved championship places 2 and 1 are expected to put the player on p2 and ai1 on p1.
		Run (@"clear
			pref ChampionshipPosition-3-player 2
			pref ChampionshipPosition-3-ai1 1
			" + Grade + @"set grade.CarstatsAndGrade.championshiprace true
			frames 11");
		Assert.Equal (2f, Host.Find ("player").transform.position.z);
		Assert.Equal (1f, Host.Find ("ai1").transform.position.z);
		// The championship 3 standing and cartype 0 saved earlier outlive both clears. So with
		// loons off, the car is still expected in the red slot with release 8.
		Run ("clear\n" + Grade + "set grade.CarstatsAndGrade.loons false\nframes 1");
		Assert.True (Active ("grade.redroof"));
		Assert.Equal (8f, Get<releasecars> ("player").release);
	}

	[Fact]
	public void StandingBandsPickTheSlotRoofAndRelease ()
	{
		// Each case is a standing, a slot, a roof and a release. cartype 1 picks the s-prefixed
		// roofs, and release drops from 8 to 5 down the bands.
		foreach (var (standing, slot, roof, release) in new[] { (3, 1, "ssuperroof", 8f), (6, 2, "sredroof", 8f), (9, 3, "sblueroof", 7f), (13, 4, "syellowroof", 6f), (14, 5, "swhiteroof", 5f) })
		{
			Run ("clear\npref cartype 1\npref championshipnumber 1\npref ChampPos1 " + standing + "\n" + Grade + "active grade." + roof + " false\nframes 1");
			Assert.Equal (slot, Slot ("player"));
			Assert.True (Active ("grade." + roof));
			Assert.Equal (release, Get<releasecars> ("player").release);
		}
	}
}
