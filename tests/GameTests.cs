/*
 * Drives the thumpTest3 scene frame by frame through the shared Play harness and checks the car,
 * zombies, obstacles, road spawning, camera and saved distances against fixed positions and
 * timings. Each test starts from a freshly loaded scene with its own PlayerPrefs file. It moves
 * the car with Into or the tilt, wait and key commands, then reads state back through
 * GameObject.Find. Many expected values are read from the car's own fields, so changing gasAmount,
 * topSpeed or gasBlastAmount moves them too.
 */
using System;
using UnityEngine;
using Xunit;

public class GameTests : Play
{
	/// <summary>
	/// Looked up again on every access, so after a scene reload it refers to the new car and never
	/// to a destroyed one.
	/// </summary>
	static thumpTestBuild Car => Get<thumpTestBuild>("playerCar");

	/// <summary>
	/// Runs after the Play constructor, so scenes are registered and input, prefs and timeScale are
	/// reset before the scene loads.
	/// </summary>
	public GameTests() => Host.Load("thumpTest3");

	[Fact]
	public void TheCarDrivesUpTheRoadAndTiltTurnsIt()
	{
		Do("wait 1");
		Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
		Assert.Equal(new Vector3(0, 0, 10), Physics.gravity);
		// At rest, momentum is gas plus the banked play time.
		Assert.Equal(Car.gasAmount + Car.playTime, Car.momentum);
		Assert.InRange(Position("playerCar").y, 0.95f, 1.05f);
		Assert.Equal(0, Position("playerCar").x);
		Do("tilt -0.5", "wait 0.02");
		// A tilt of -0.5 gives full steering of 1 once momentum is at least one.
		Assert.Equal(1, Car.steeringAmount, 3);
		Do("wait 1");
		Assert.True(Position("playerCar").x > 0);
		Do("tilt -1");
		for (int i = 0; i < 300; i++)
		{
			Host.Frame();
			// The car's x may exceed 1.525 by at most one frame's travel, momentum times the step.
			Assert.InRange(Math.Abs(Position("playerCar").x), 0, 1.525f + Car.momentum * Host.step);
		}
	}

	[Fact]
	public void SteeringIsScaledDownBelowMomentumOne()
	{
		Car.gasAmount = 0.5f;
		Do("tilt -0.5", "wait 0.04");
		// With gasAmount 0.5 the same tilt gives only 0.5, so steering shrinks with momentum.
		Assert.Equal(0.5f, Car.steeringAmount, 3);
	}

	[Theory]
	[InlineData(9, 7)]
	[InlineData(-2, 0)]
	public void PlayTimeIsCappedAtTopSpeedAndFlooredAtZero(float set, float kept)
	{
		Car.playTime = set;
		Host.Frame();
		// One frame clamps playTime: 9 drops to 7 and -2 rises to 0.
		Assert.Equal(kept, Car.playTime);
	}

	[Fact]
	public void RunningDownAZombieBanksTimeAndCashAndTheZombieComesBackAhead()
	{
		var trigger = Get<thumpZombieTrigger>("zombie1");
		for (int i = 0; i < 200 && !trigger.dead; i++)
			Host.Frame();
		// A hit banks 3 s of play time and one unit of cash.
		Assert.Equal(3, Car.playTime);
		Assert.Equal(1, PlayerPrefs.GetInt("Player Cash"));
		Host.Frame();
		float target = Position("CameraTarget").y;
		Do("wait 1");
		// One second later playTime has fallen from 3 to just under 2, so it drains at about one
		// per second.
		Assert.InRange(Car.playTime, 1.95f, 2f);
		Assert.NotNull(GameObject.Find("blood(Clone)"));
		var animation = Get<Animation>("zombie1");
		Assert.True(animation.IsPlaying("die fall on face") || animation.IsPlaying("die turn in air flip"));
		Do("wait 1.9");
		Assert.True(trigger.dead);
		Do("wait 0.2");
		Assert.False(trigger.dead);
		// The zombie returns 30 above the camera target's y, which was sampled one frame after the
		// hit.
		Assert.InRange(Position("zombie1").y, target + 29.98f, target + 30);
		float x = Position("zombie1").x;
		Assert.InRange(x, -1.5f, 1.5f);
		Do("wait 0.5");
		// A respawned zombie keeps its x for the next half second.
		Assert.Equal(x, Position("zombie1").x);
	}

	[Theory]
	[InlineData(38, 3)]
	[InlineData(46, 5)]
	[InlineData(54, 2)]
	[InlineData(62, 4)]
	public void ObstaclesTakeTheirTimeAndVibrate(float y, float penalty)
	{
		Car.playTime = 6;
		Into(Car, y);
		// Each obstacle costs its own penalty; for example, y 46 takes 6 down to 1.
		Assert.Equal(6 - penalty, Car.playTime);
		Assert.Contains("(vibrate)", output.ToString());
		Car.playTime = 1;
		Into(Car, y);
		// A penalty larger than the bank floors playTime at 0 and leaves the car alive.
		Assert.Equal(0, Car.playTime);
		Assert.True(Car.alive);
	}

	[Fact]
	public void CollisionsSpawnDustOrSparksAndPlayAnImpact()
	{
		Into(Car, 38);
		Assert.NotNull(GameObject.Find("dust(Clone)"));
		Assert.Null(GameObject.Find("spark(Clone)"));
		Into(Car, 46);
		// The obstacle at 38 makes only dust, while the one at 46 adds sparks, prints whoop and
		// plays the car's audio.
		Assert.NotNull(GameObject.Find("spark(Clone)"));
		Assert.Contains("whoop", output.ToString());
		Assert.True(Car.audio.isPlaying);
	}

	[Fact]
	public void AGasBlastGivesTopSpeedForItsTimeThenNormalGas()
	{
		Into(Car, 8);
		// While the blast lasts, momentum is topSpeed plus gasBlastAmount whatever playTime holds.
		Assert.Equal(Car.topSpeed + Car.gasBlastAmount, Car.momentum);
		Do("wait 2.8");
		Assert.True(Car.gasBlastToggle);
		Do("wait 0.2");
		// The blast ends between 2.9 and 3.1 s after the hit, and momentum goes back to gas plus
		// play time.
		Assert.False(Car.gasBlastToggle);
		Assert.Equal(Car.gasAmount + Car.playTime, Car.momentum);
	}

	[Fact]
	public void RoadTriggersSpawnTheChunkAndTheRoadFurtherUp()
	{
		Into(Car, 26);
		Assert.NotNull(GameObject.Find("chunk1(Clone)"));
		Into(Car, 30);
		var road = Position("road(Clone)");
		// The road appears 80 above wherever the car touched the trigger: no lower than the start
		// point 28.65 + 80 and no higher than the car's current y + 80.
		Assert.InRange(road.y, 30 - 1.35f + 80, Position("playerCar").y + 80);
		Assert.Equal(-1.11015f, road.x);
	}

	[Theory]
	[InlineData(1000)]
	[InlineData(10)]
	public void TheTruckEndsTheRunSavesTheDistancesAndLoadsTheDeadScreen(float best)
	{
		PlayerPrefs.SetFloat("Maximum Distance", best);
		Into(Car, 70);
		float y = Position("playerCar").y;
		Assert.False(Car.alive);
		// The best distance is replaced only when this run went further: 1000 stays, while 10
		// becomes y.
		Assert.Equal(Math.Max(best, y), PlayerPrefs.GetFloat("Maximum Distance"));
		Assert.Equal(y, PlayerPrefs.GetFloat("Recent Distance"));
		Do("wait 1.8");
		// The dead screen loads between 1.9 and 2.1 s after the crash.
		Assert.Equal("thumpTest3", Application.loadedLevelName);
		Do("wait 0.2");
		Assert.Equal("thump_dead", Application.loadedLevelName);
	}

	[Fact]
	public void EscapeReloadsTheGame()
	{
		Do("wait 1", "key Escape");
		Assert.Equal(0, Position("playerCar").y);
	}

	[Fact]
	public void TheRearWheelRollsWithMomentumAndTheFrontWheelSteers()
	{
		Do("tilt -0.5", "wait 0.5");
		var before = GameObject.Find("RearWheel").transform.rotation;
		Host.Frame();
		// Each frame the rear wheel turns a further momentum × 2 degrees about x. The front
		// wheel's yaw is set outright to steeringAmount × 20, for example 20° at full steering.
		Same(before * Quaternion.Euler(Car.momentum * 2, 0, 0), GameObject.Find("RearWheel").transform.rotation);
		Same(Quaternion.Euler(0, Car.steeringAmount * 20, 0), GameObject.Find("FrontWheel").transform.rotation);
	}

	[Fact]
	public void TheCameraFollowsTheTargetZoomsWithMomentumAndPlaysItsClips()
	{
		var follow = Get<thumpTestCameraFollow>("Main Camera");
		Do("wait 0.5");
		Assert.Equal(Position("playerCar").y, Position("CameraTarget").y);
		// The camera trails below the target, strictly between 0 and the target's y.
		Assert.InRange(Position("Main Camera").y, 0.001f, Position("CameraTarget").y - 0.001f);
		Assert.Same(follow.carDead, follow.audio4.clip);
		Assert.True(follow.audio4.isPlaying);
		Do("wait 2");
		Assert.Same(follow.carstart, follow.audio2.clip);
		Assert.True(follow.audio2.isPlaying);
		Assert.InRange(follow.camera.fieldOfView, 6.4f, 6.5f);
		Get<thumpTestCameraTarget>("CameraTarget").followToggle = false;
		float held = Position("CameraTarget").y;
		Do("wait 0.5");
		// With followToggle off, the target holds its y.
		Assert.Equal(held, Position("CameraTarget").y);
	}

	[Theory]
	[InlineData(ZombieState.Walk1, "walk in place 1", 0.1f)]
	[InlineData(ZombieState.Walk2, "walk in place 2", 0.3f)]
	[InlineData(ZombieState.Walk3, "walk in place 3", 0.3f)]
	[InlineData(ZombieState.Figure8, "walk figure 8 1", 0)]
	[InlineData(ZombieState.Wobble, "stand wobble arms down", 0)]
	public void EachZombieStateAnimatesAndTheWalksGoForward(ZombieState state, string animation, float speed)
	{
		Get<thumpZombie>("zombie2").zombieState = state;
		Do("wait 1");
		Assert.True(Get<Animation>("zombie2").IsPlaying(animation));
		// After one second zombie2 stands at 20 - speed, for example 19.7 for Walk2, while Figure8
		// and Wobble stay at 20.
		Assert.Equal(20 - speed, Position("zombie2").y, 3);
	}

	[Fact]
	public void AWallTurnsAZombieRound()
	{
		GameObject.Find("zombie2").transform.position = new Vector3(0, 38, 0);
		Host.Frame();
		// One frame at y 38 leaves the zombie facing +y.
		Assert.Equal(1, (GameObject.Find("zombie2").transform.rotation * Vector3.forward).y, 3);
	}

	[Fact]
	public void TheResetTriggerSendsAWalkingZombieToRespawn()
	{
		Do("wait 3");
		Assert.Contains("touched a zombie", output.ToString());
		Do("wait 3");
		// After three more seconds zombie3 has been sent beyond y 30.
		Assert.True(Position("zombie3").y > 30);
	}

	[Fact]
	public void TheMarkerStandsAtTheBestDistance()
	{
		Host.Frame();
		Assert.Equal(0, Position("maxDistance").y);
		PlayerPrefs.SetFloat("Maximum Distance", 42);
		Host.Frame();
		// The marker follows the saved best distance on the next frame.
		Assert.Equal(42, Position("maxDistance").y);
	}
}
