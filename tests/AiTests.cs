/*
 * Drives the AI car controllers, the waypoint tracker, the button-driven basic car and the camera
 * and effect scripts through scene scripts, and checks the torques, steer angles, flags and
 * positions they are expected to leave. Each test builds named objects with Run, advances frames,
 * fires triggers and collisions or changes fields, then reads components back through Get, Text,
 * Active and Host.Find. Run calls within a test build on each other, so a later script acts on the
 * objects and values an earlier one set up. Clear comes before objects are rebuilt under the same
 * names.
 */
using UnityEngine;
using Xunit;

public class AiTests : Scene
{
	/// <summary>
	/// Shared setup: one banger AI at the origin with Navigate on and originalpower 600, its target
	/// at 10,0,10, a trigger tagged Brake and a collider tagged Wall. Callers append their own
	/// steps after it.
	/// </summary>
	const string Banger = @"object ai AiCarControllerBangertest AudioController WaypointProgressTrackerBanger0712
		set ai.AiCarControllerBangertest.Navigate true
		set ai.AiCarControllerBangertest.originalpower 600
		set ai.target.Transform.position 10,0,10
		object zone Collider
		tag zone Brake
		object wall Collider
		tag wall Wall
		";

	[Fact]
	public void BangerAiSteersBrakesAndStopsAfterTheFinish ()
	{
		Run ("pref level 2\n" + Banger + "frames 1");
		Assert.False (Get<AudioController> ("ai").enabled);
		Assert.Equal (4500f, Get<WheelCollider> ("ai.frontLeftWheel").motorTorque);
		// 0.7071 is the x part of the unit vector from the origin toward 10,0,10. Standing still,
		// the right wheel is expected at 40 times that, about 28.28 degrees.
		Assert.Equal (40f * 0.7071f, Get<WheelCollider> ("ai.frontRightWheel").steerAngle, 2);
		Run ("set ai.Rigidbody.velocity 0,0,12\nframes 2");
		// At 12 along z the expected angle halves to 20 times 0.7071, about 14.14, so the steering
		// range is expected to shrink as speed rises.
		Assert.Equal (20f * 0.7071f, Get<WheelCollider> ("ai.frontRightWheel").steerAngle, 2);
		Run ("trigger stay ai zone\nset ai.Rigidbody.velocity 0,0,20\nframes 1");
		// Inside the Brake trigger at 20, the rear wheels are expected to brake with negative
		// torque rather than drive.
		Assert.Equal (-225f, Get<WheelCollider> ("ai.rearLeftWheel").motorTorque);
		Run ("trigger exit ai zone\nset ai.AiCarControllerBangertest.finished true\nframes 1");
		// Once finished is set, steeringSensitivity is expected to drop to 10, and engineTorque is
		// expected to reach 0 only after the car has come to rest.
		Assert.Equal (10f, Get<AiCarControllerBangertest> ("ai").steeringSensitivity);
		Run ("set ai.Rigidbody.velocity 0,0,0\nframes 2");
		Assert.Equal (0f, Get<AiCarControllerBangertest> ("ai").engineTorque);
	}

	[Fact]
	public void StuckBangerReversesAndTheTrackerResumes ()
	{
		// Moving at 10 along z for the first frames and then standing for 40 more is expected to
		// count as stuck. The tracker is switched off and the car reverses with verticalInput -4
		// and horizontalInput -1.
		Run (Banger + @"set ai.Rigidbody.velocity 0,0,10
			frames 21 1
			set ai.Rigidbody.velocity 0,0,0
			frames 40");
		Assert.False (Get<WaypointProgressTrackerBanger0712> ("ai").enabled);
		Assert.Equal (-4f, Get<AiCarControllerBangertest> ("ai").verticalInput);
		Assert.Equal (-1f, Get<AiCarControllerBangertest> ("ai").horizontalInput);
		Run ("frames 110");
		// After 110 more still frames Navigate is expected to be off. Moving again at 10 for 150
		// frames brings back both Navigate and the tracker.
		Assert.False (Get<AiCarControllerBangertest> ("ai").Navigate);
		Run ("set ai.Rigidbody.velocity 0,0,10\nframes 150");
		Assert.True (Get<WaypointProgressTrackerBanger0712> ("ai").enabled);
		Assert.True (Get<AiCarControllerBangertest> ("ai").Navigate);
	}

	[Fact]
	public void LoonCarRetiresAfterTooManyHardWallHits ()
	{
		// The first hit at 30 lands while rollingstart is still true. The expected count of 12
		// after twelve rounds leaves out that hit and every hit at 5, so only the twelve hard hits
		// are counted.
		Run (Banger + @"set ai.AiCarControllerBangertest.loon true
			set ai.AiCarControllerBangertest.rollingstart true
			frames 1
			collide enter ai wall 30
			set ai.AiCarControllerBangertest.rollingstart false");
		for (int i = 0; i < 12; i++)
		{
			Run ("collide enter ai wall 30\ncollide enter ai wall 5");
		}
		Run ("frames 1");
		Assert.Equal ("Professional", Text ("ai.skill"));
		Assert.Equal (0.5f, Get<AudioSource> ("ai").pitch);
		Assert.Equal (12, Get<AiCarControllerBangertest> ("ai").hit);
		Assert.True (Get<AiCarControllerBangertest> ("ai").Navigate);
		// The thirteenth hard hit is expected to retire the car: Navigate goes off and
		// engineTorque is set to 1.
		Run ("collide enter ai wall 30\nframes 1");
		Assert.False (Get<AiCarControllerBangertest> ("ai").Navigate);
		Assert.Equal (1f, Get<AiCarControllerBangertest> ("ai").engineTorque);
		// Both objects start hidden. After finishing with timeafterfinish 1, waiting is expected
		// to show at once, but the championship table only within the next 50 frames.
		Run (@"active ai.waiting false
			active ai.championshiptable false
			set ai.AiCarControllerBangertest.timeafterfinish 1
			set ai.AiCarControllerBangertest.finished true
			frames 1");
		Assert.True (Active ("ai.waiting"));
		Assert.False (Active ("ai.championshiptable"));
		Run ("frames 50");
		Assert.True (Active ("ai.championshiptable"));
	}

	[Fact]
	public void TrackerLeadsTheTargetRoundAndAStuckCarIsPutBack ()
	{
		// wp1 sits at 0,0,5 and wp2 at 30,0,30. After two frames the target is expected to have
		// moved on to wp2, and the front left steer of 20 times 0.7071 points along the 45 degree
		// line toward it.
		Run (@"object wp1 Collider
			set wp1.Transform.position 0,0,5
			object wp2 Collider
			set wp2.Transform.position 30,0,30
			object ai AiCarControllerBangerLessParameters RespawnaidragforceBanger WaypointProgressTrackerBanger
			set ai.AiCarControllerBangerLessParameters.Navigate true
			set ai.WaypointProgressTrackerBanger.waypoints wp1,wp2
			frames 2");
		Assert.Equal (new Vector3 (30, 0, 30), Host.Find ("ai.target").transform.position);
		Assert.Equal (20f * 0.7071f, Get<WheelCollider> ("ai.frontLeftWheel").steerAngle, 2);
		Run ("frames 240");
		// No velocity is ever set, so the car is expected to still be at the origin 240 frames on.
		// Within the next 10 frames it is expected to be moved to wp2's position, with the target
		// led back to wp1.
		Assert.Equal (Vector3.zero, Host.Find ("ai").transform.position);
		Run ("frames 10");
		Assert.Equal (new Vector3 (30, 0, 30), Host.Find ("ai").transform.position);
		Assert.Equal (new Vector3 (0, 0, 5), Host.Find ("ai.target").transform.position);
	}

	[Fact]
	public void SimpleBangerAiSteersBrakesPushesAndRetires ()
	{
		// The target at -10,0,10 lies to the left, so the expected steer is negative: -20 times
		// 0.7071. The FollowIn trigger is only entered later.
		Run (@"object ai AiCarControllerBangerLessParameters RespawnaidragforceBanger WaypointProgressTrackerBanger
			set ai.AiCarControllerBangerLessParameters.Navigate true
			set ai.AiCarControllerBangerLessParameters.push 0.5
			set ai.target.Transform.position -10,0,10
			object zone Collider
			tag zone Brake
			object follow Collider
			tag follow FollowIn
			frames 1");
		Assert.Equal (6000f, Get<WheelCollider> ("ai.frontLeftWheel").motorTorque);
		Assert.Equal (-20f * 0.7071f, Get<WheelCollider> ("ai.frontLeftWheel").steerAngle, 2);
		Run ("trigger stay ai zone\nset ai.Rigidbody.velocity 0,0,20\nframes 2");
		Assert.Equal (-300f, Get<WheelCollider> ("ai.rearLeftWheel").motorTorque);
		Run ("trigger enter ai follow\nframes 1");
		Assert.Equal (600.5f, Get<AiCarControllerBangerLessParameters> ("ai").engineTorque);
		Assert.Equal (150f, Get<WheelCollider> ("ai.rearRightWheel").motorTorque);
		// Switching Navigate off by hand is expected to shut down the whole drive: the respawn and
		// tracker components are disabled, drag is set to 0.6 and wheel torque is cut to 0.
		Run ("set ai.AiCarControllerBangerLessParameters.Navigate false\nframes 1");
		Assert.False (Get<RespawnaidragforceBanger> ("ai").enabled);
		Assert.False (Get<WaypointProgressTrackerBanger> ("ai").enabled);
		Assert.Equal (0.6f, Get<Rigidbody> ("ai").drag);
		Assert.Equal (0f, Get<WheelCollider> ("ai.frontLeftWheel").motorTorque);
	}

	[Fact]
	public void FormulaAiSteersBrakesGripsAndStalls ()
	{
		// The script sets no Navigate for this car, yet it is expected to drive its rear wheels at
		// 6000 and steer at 20 times 0.7071 toward 10,0,10.
		Run (@"object f2 AiCarControllerFone2shale
			set f2.target.Transform.position 10,0,10
			object zone Collider
			tag zone Brake
			frames 1");
		Assert.Equal (6000f, Get<WheelCollider> ("f2.rearLeftWheel").motorTorque);
		Assert.Equal (20f * 0.7071f, Get<WheelCollider> ("f2.frontLeftWheel").steerAngle, 2);
		Run ("trigger stay f2 zone\nset f2.Rigidbody.velocity 0,0,20\nframes 2");
		Assert.Equal (-3000f, Get<WheelCollider> ("f2.rearLeftWheel").motorTorque);
		// Braking in the zone is also expected to push the body: the force added to the rigidbody
		// points backward along z.
		Assert.True (Get<Rigidbody> ("f2").addedForce.z < 0f);
		// A target at 10,0,1 sits almost square to the side, and the rear torque is expected to
		// drop to 0 there.
		Run ("trigger exit f2 zone\nset f2.target.Transform.position 10,0,1\nframes 1");
		Assert.Equal (0f, Get<WheelCollider> ("f2.rearLeftWheel").motorTorque);
		// Both cars get rearSideGripTar 2.2. On shale the rear sideways stiffness is expected at
		// 1.65, which is 0.75 of 2.2, while the tarmac car keeps the full 2.2. Their angular drags
		// are also expected to differ.
		Run (@"object shale AiCarControllerFone3shale WaypointProgressTrackerBanger
			set shale.AiCarControllerFone3shale.shale true
			set shale.AiCarControllerFone3shale.rearSideGripTar 2.2
			object tarmac AiCarControllerRebeltarmac WaypointProgressTrackerBanger
			set tarmac.AiCarControllerRebeltarmac.rearSideGripTar 2.2
			frames 1");
		Assert.Equal (2.1f, Get<Rigidbody> ("shale").angularDrag);
		Assert.Equal (2.5f, Get<Rigidbody> ("tarmac").angularDrag);
		Assert.Equal (1.65f, Get<WheelCollider> ("shale.rearLeftWheel").sidewaysFriction.stiffness);
		Assert.Equal (2.2f, Get<WheelCollider> ("tarmac.rearLeftWheel").sidewaysFriction.stiffness);
		Run (@"set shale.AiCarControllerFone3shale.engine true
			set shale.AiCarControllerFone3shale.originalpower 600
			object wall Collider");
		// 151 light hits at 5 are expected to stall the shale car's engine, leaving engineTorque
		// at 0.
		for (int i = 0; i < 151; i++)
		{
			Run ("collide enter shale wall 5");
		}
		Run ("frames 1");
		Assert.False (Get<AiCarControllerFone3shale> ("shale").engine);
		Assert.Equal (0f, Get<AiCarControllerFone3shale> ("shale").engineTorque);
	}

	[Fact]
	public void FormulaAiBrakesHarderOnTarmacAndPanicsInSharpTurns ()
	{
		// Template for both formula cars. CAR is replaced with each object's name, and for the
		// tarmac car the component name is swapped as well. Both cars therefore start braking in
		// the zone at 40 along z.
		const string Formula = @"set CAR.AiCarControllerFone3shale.Navigate true
			set CAR.AiCarControllerFone3shale.engine true
			set CAR.AiCarControllerFone3shale.originalpower 600
			set CAR.target.Transform.position 0,0,10
			trigger stay CAR zone
			set CAR.Rigidbody.velocity 0,0,40
			";
		Run (@"object zone Collider
			tag zone Brake
			object shale AiCarControllerFone3shale
			set shale.AiCarControllerFone3shale.shale true
			" + Formula.Replace ("CAR", "shale") + @"
			object tarmac AiCarControllerRebeltarmac
			" + Formula.Replace ("CAR", "tarmac").Replace ("AiCarControllerFone3shale", "AiCarControllerRebeltarmac") + @"
			frames 3");
		Assert.Equal (-300f, Get<WheelCollider> ("shale.frontLeftWheel").motorTorque);
		Assert.Equal (-1000f, Get<WheelCollider> ("tarmac.frontLeftWheel").motorTorque);
		Assert.Equal (-300f, Get<WheelCollider> ("shale.rearLeftWheel").motorTorque);
		// 40 m/s times 2.237 mph per m/s is about 89.5, which is expected to show as 89 MPH.
		Assert.Equal ("89 MPH", Text ("shale.mphText"));
		Assert.Equal (600f, Get<AiCarControllerFone3shale> ("shale").engineTorque);
		// A target at 10,0,1 is a sharp turn. At 12 along z this is expected to set panic and cut
		// engineTorque from 600 to 50.
		Run ("set shale.target.Transform.position 10,0,1\nset shale.Rigidbody.velocity 0,0,12\nframes 2");
		Assert.True (Get<AiCarControllerFone3shale> ("shale").panic);
		Assert.Equal (50f, Get<AiCarControllerFone3shale> ("shale").engineTorque);
	}

	[Fact]
	public void StuckFormulaAiReversesLongerWhenStuckStraight ()
	{
		// Each pass starts from a cleared scene. With a target straight ahead at 0,0,10, the car
		// is expected to still be reversing 50 frames after it moves again; with a target at 45
		// degrees it is not. In both cases navigation is expected back within 200 more frames.
		foreach (var (target, reversing) in new[] { ("0,0,10", true), ("10,0,10", false) })
		{
			Run (@"clear
				object ai AiCarControllerFone3shale WaypointProgressTrackerBanger
				set ai.AiCarControllerFone3shale.Navigate true
				set ai.AiCarControllerFone3shale.engine true
				set ai.target.Transform.position " + target + @"
				set ai.Rigidbody.velocity 0,0,10
				frames 21 1
				set ai.Rigidbody.velocity 0,0,0
				frames 110");
			Assert.False (Get<AiCarControllerFone3shale> ("ai").Navigate);
			Run ("set ai.Rigidbody.velocity 0,0,10\nframes 2");
			Assert.False (Get<WaypointProgressTrackerBanger> ("ai").enabled);
			Run ("frames 50");
			Assert.Equal (reversing, Get<AiCarControllerFone3shale> ("ai").Reverseie);
			Run ("frames 200");
			Assert.True (Get<WaypointProgressTrackerBanger> ("ai").enabled);
			Assert.True (Get<AiCarControllerFone3shale> ("ai").Navigate);
		}
	}

	[Fact]
	public void SimpleCarButtonsSteerDriveAndRestart ()
	{
		// drivewheels lists wheelFR and wheelFL, the two wheels whose torque is checked below, and
		// box starts hidden until the pad acts.
		Run (@"object car CarControllerBasic
			set car.CarControllerBasic.drivewheels car.wheelFR,car.wheelFL
			object pad inputbutton
			set pad.inputbutton.car car
			active pad.box false
			frames 1
			click pad.inputbutton.SteerRight
			click pad.inputbutton.Acelerate
			frames 1");
		Assert.Equal (6f, Get<WheelCollider> ("car.wheelFR").steerAngle);
		Assert.Equal (500f, Get<WheelCollider> ("car.wheelFL").motorTorque);
		Assert.True (Active ("pad.box"));
		// Releasing steer and throttle is expected to centre the wheels and leave -200 torque.
		// Restart hides box and requests scene "0".
		Run (@"click pad.inputbutton.NoSteer
			click pad.inputbutton.noAcelerate
			click pad.inputbutton.restart
			frames 1");
		Assert.Equal (0f, Get<WheelCollider> ("car.wheelFL").steerAngle);
		Assert.Equal (-200f, Get<WheelCollider> ("car.wheelFR").motorTorque);
		Assert.False (Active ("pad.box"));
		Assert.Equal ("0", Requested);
	}

	[Fact]
	public void CamerasAndEffectsFollowTheCars ()
	{
		// Each object checks one effect. look turns toward a target on the x axis, chase trails a
		// target at 0,0,10, dust fades with a sideways slip of 0.2, crash plays audio2 only for a
		// hard enough hit, lane moves its waypoint when Player1 enters, and fps writes a GUI line.
		Run (@"object look CameraLookAt
			set look.target.Transform.position 10,0,0
			object chase VehicleCameraFollow
			set chase.target.Transform.position 0,0,10
			object car CarControllerFoneshale
			set car.wheelCollider.WheelCollider.sidewaysSlip 0.2
			object dust dustscript Renderer
			set dust.dustscript.humancar car
			set dust.dustscript.cornerdirt true
			object crash carcrashes
			object wall Collider
			object lane changelanes
			set lane.green.Transform.position -5,0,0
			object p1 Collider
			tag p1 Player1
			object fps fpsdisplay
			frames 2
			collide enter crash wall 1");
		Assert.Equal (1f, Host.Find ("look").transform.forward.x, 3);
		// With the target at 0,0,10, the camera is expected at 0,2.5,4: 6 behind the target and
		// 2.5 above it.
		Assert.Equal (new Vector3 (0, 2.5f, 4), Host.Find ("chase").transform.position);
		Assert.Equal (0.6f, Get<Renderer> ("dust").material.color.a, 3);
		// A hit at 1 is expected to stay silent, while the hit at 3 below starts audio2.
		Assert.False (Get<AudioSource> ("crash.audio2").isPlaying);
		Assert.Equal ("3.8 ms (263 fps)", Engine.DrawGUI ()[0]);
		Run (@"collide enter crash wall 3
			trigger enter lane p1
			set chase.VehicleCameraFollow.paused true
			set chase.target.Transform.position 0,0,50
			frames 1");
		Assert.True (Get<AudioSource> ("crash.audio2").isPlaying);
		Assert.Equal (new Vector3 (-5, 0, 0), Host.Find ("lane.waypoint").transform.position);
		// paused is set before the target jumps to 0,0,50, so the camera is expected to hold its
		// old position.
		Assert.Equal (new Vector3 (0, 2.5f, 4), Host.Find ("chase").transform.position);
	}
}
