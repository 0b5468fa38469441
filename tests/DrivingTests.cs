/*
 * Checks the player CarController through scene scripts: throttle and steering from keys and
 * on-screen buttons, the start line, speed-dependent steering, FollowIn torque caps, loon braking,
 * wall damage for each difficulty level and the survival clock. Several checks pair a saved
 * PlayerPrefs value with what the car does, and saved values are expected to outlive a clear.
 */
using UnityEngine;
using Xunit;

public class DrivingTests : Scene
{
	/// <summary>
	/// Player car at the origin with originalpower 600, plus a startrace trigger and a Wall
	/// collider. Each test appends its own steps.
	/// </summary>
	const string Car = @"object car CarController
		set car.CarController.originalpower 600
		object line Collider
		tag line startrace
		object wall Collider
		tag wall Wall
		";

	[Fact]
	public void PlayerCarDrivesFromKeysAndButtons ()
	{
		Run (Car + @"active car.yellowflag false
			active car.greensound false
			frames 1
			key down w
			frames 3");
		// Holding w before the start line is touched is expected to give only 520 at the front
		// left. That is well short of the 6000 expected once the car stays in the startrace
		// trigger.
		Assert.Equal (520f, Get<WheelCollider> ("car.frontLeftWheel").motorTorque);
		Assert.True (Active ("car.yellowflag"));
		Run (@"trigger stay car line
			key down right
			frames 2");
		Assert.Equal (6000f, Get<WheelCollider> ("car.frontRightWheel").motorTorque);
		Assert.Equal (40f, Get<WheelCollider> ("car.frontLeftWheel").steerAngle);
		Assert.False (Active ("car.yellowflag"));
		Assert.True (Active ("car.greensound"));
		// The steering wheel model is expected to turn away from identity once right is held.
		Assert.NotEqual (Quaternion.identity, Host.Find ("car.steerWheel").transform.localRotation);
		Run (@"click car.CarController.noaccel
			click car.CarController.brake
			set car.Rigidbody.velocity 0,0,12
			set car.wheelCollider.WheelCollider.sidewaysSlip 0.3
			frames 2");
		Assert.True (Get<AudioSource> ("car.BrakeAudio").isPlaying);
		Assert.True (Active ("car.skid"));
		Assert.Equal ("27 MPH", Text ("car.mphText"));
		// 12 m/s times 2.237 is 26.8, which is expected to show as 27 MPH. The added force is also
		// expected to point down in y.
		Assert.True (Get<Rigidbody> ("car").addedForce.y < 0f);
	}

	[Fact]
	public void SteeringSensitivityFollowsSpeedAndMode ()
	{
		Run (Car + @"trigger stay car line
			set car.Rigidbody.velocity 0,0,30
			click car.CarController.steerright
			frames 2");
		// At 30 along z the speed is 30 times 2.237, about 67.1 mph. The expected angle is 800
		// over that speed, about 11.92 degrees.
		Assert.Equal (800f / (30f * 2.237f), Get<WheelCollider> ("car.frontLeftWheel").steerAngle, 3);
		Run (@"set car.CarController.bangers false
			set car.CarController.rebel true
			frames 1");
		// In rebel mode the expected angle is 15 at 30 along z and 30 at 5 along z; with
		// rollingstart set it becomes 20.
		Assert.Equal (15f, Get<WheelCollider> ("car.frontLeftWheel").steerAngle, 3);
		Run ("set car.Rigidbody.velocity 0,0,5\nframes 2");
		Assert.Equal (30f, Get<WheelCollider> ("car.frontLeftWheel").steerAngle, 3);
		Run ("set car.CarController.rollingstart true\nframes 1");
		Assert.Equal (20f, Get<WheelCollider> ("car.frontLeftWheel").steerAngle, 3);
	}

	[Fact]
	public void FollowInCapsTorqueAndLoonBrakingReversesWithDrag ()
	{
		Run (Car + @"set car.CarController.rebel true
			object zone Collider
			tag zone FollowIn
			trigger stay car line
			trigger enter car zone
			frames 1");
		// In rebel mode the FollowIn zone is expected to cap engineTorque at 60, a tenth of
		// originalpower. Leaving the zone restores 600.
		Assert.Equal (60f, Get<CarController> ("car").engineTorque);
		Run ("trigger exit car zone\nframes 1");
		Assert.Equal (600f, Get<CarController> ("car").engineTorque);
		Run (@"set car.CarController.rebel false
			set car.CarController.loon true
			click car.CarController.brake
			frames 2");
		// A loon car that brakes is expected to go into reverse at -0.75 input with drag 0.5.
		// Accelerating again drops drag to 0.05.
		Assert.Equal (-0.75f, Get<CarController> ("car").verticalInput);
		Assert.True (Get<CarController> ("car").reverse);
		Assert.Equal (0.5f, Get<Rigidbody> ("car").drag);
		Run ("click car.CarController.nobrake\nclick car.CarController.accel\nframes 1");
		Assert.Equal (0.05f, Get<Rigidbody> ("car").drag);
	}

	[Fact]
	public void WallHitsDamageTheCarUntilItIsWrecked ()
	{
		// Level 1 is saved before the car is built. Six hits at 20 and one at 10 are expected to
		// read 15%, which is 6 of the 40 that level 1 allows in the next test. So only the hits at
		// 20 are expected to count.
		Run ("pref level 1\n" + Car + "trigger stay car line\nframes 1");
		for (int i = 0; i < 6; i++)
		{
			Run ("collide enter car wall 20");
		}
		Run ("collide enter car wall 10\nframes 1");
		Assert.Equal ("15%", Text ("car.damagetext"));
		// Thirty-five more hits at 20 make 41 counted hits, one past the limit of 40, so the car
		// is expected to be wrecked.
		for (int i = 0; i < 35; i++)
		{
			Run ("collide enter car wall 20");
		}
		Run ("frames 3");
		Assert.True (Get<CarController> ("car").wrecked);
		Assert.Equal ("100%", Text ("car.damagetext"));
		Assert.True (Get<AudioSource> ("car.failAudio").isPlaying);
		// The wrecked counter survives the clear: afterwards, a different car retiring from the
		// race is expected to raise it from 1 to 2.
		Assert.Equal (1, PlayerPrefs.GetInt ("wrecked"));
		Run ("clear\nobject other CarController\nframes 1\nclick other.CarController.RetireFromRace\nframes 1");
		Assert.Equal (2, PlayerPrefs.GetInt ("wrecked"));
	}

	[Fact]
	public void EachLevelWrecksTheCarPastItsOwnLimit ()
	{
		// Each case is a level, its wreck limit and the damage text for loondamage 9: 9 of 20 is
		// 45% and 9 of 40 is 22.5%. The car is expected to stay whole at the limit and be wrecked
		// one above it.
		foreach (var (level, limit, percent) in new[] { (0, 20, "45%"), (1, 40, "22.5%"), (2, 30, "29.7%"), (3, 20, "45%"), (4, 20, "45%") })
		{
			Run ("clear\npref level " + level + "\n" + Car + @"
				set car.CarController.rollingstart false
				set car.CarController.loondamage 9
				frames 1");
			Assert.Equal (percent, Text ("car.damagetext"));
			Run ("set car.CarController.loondamage " + limit + "\nframes 1");
			Assert.False (Get<CarController> ("car").wrecked);
			Run ("set car.CarController.loondamage " + (limit + 1) + "\nframes 1");
			Assert.True (Get<CarController> ("car").wrecked);
		}
		// After the loop, level 4 is still saved. With no startrace trigger in this script, a hit
		// at 30 is expected to leave loondamage at 0.
		Run ("clear\n" + Car + "frames 1\ncollide enter car wall 30\nframes 1");
		Assert.Equal (0, Get<CarController> ("car").loondamage);
	}

	[Fact]
	public void SurvivalClockTrappedCountdownAndBestTime ()
	{
		// besttimeki starts at 3 and is expected to show as "3". The game is expected to start
		// between 95 and 105 frames of movement. Once the car stops, the trapped countdown is
		// expected to read 1 after 200 frames and Game Over 60 frames later, and the survived time
		// replaces both saved scores.
		Run (@"pref besttimeki 3.0
			object car CarController
			set car.CarController.survivebool true
			set car.CarController.ki true
			object arena Collider
			tag arena inplay
			trigger stay car arena
			frames 1");
		Assert.Equal ("3", Text ("car.totaltimetext"));
		Run ("set car.Rigidbody.velocity 0,0,5\nframes 95");
		Assert.False (Get<CarController> ("car").gamestarted);
		Run ("frames 10");
		Assert.True (Get<CarController> ("car").gamestarted);
		Run ("frames 100\nset car.Rigidbody.velocity 0,0,0\nframes 200");
		Assert.Equal ("1", Text ("car.trappedtext"));
		Run ("frames 60");
		Assert.Equal ("Game Over", Text ("car.trappedtext"));
		Assert.True (Active ("car.restartsurvive"));
		float survived = Get<CarController> ("car").survived;
		Assert.Equal (survived, PlayerPrefs.GetFloat ("ScoreSurvival"));
		Assert.Equal (survived, PlayerPrefs.GetFloat ("besttimeki"));
		Assert.True (survived > 5f);
	}
}
