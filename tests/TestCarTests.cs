/*
 * Loads each test car scene in turn and checks how that build steers, banks and drains play time,
 * and how a gas blast adds to its momentum. Every test positions the car with Into and then reads
 * the car's fields directly. A later step in a test can depend on state left by an earlier one.
 */
using UnityEngine;
using Xunit;

public class TestCarTests : Play
{
	static Vector3 Forward(Component car) => car.transform.rotation * Vector3.forward;

	[Fact]
	public void Build1SteersByTheAxisAndMeetsWhatTheScriptSays()
	{
		Host.Load("thumpTest2");
		var car = Get<thumpTestBuild1>("car");
		Do("axis 1", "wait 0.2", "axis 0");
		Assert.True(Forward(car).x > 0);
		// Driving into y 3 prints the encounter and labels the bank as 3.
		Into(car, 3);
		Assert.Contains("zombie encountered", output.ToString());
		Assert.Contains("Play time 3", Host.labels);
		car.playTime = 6;
		// With the clock off, playTime changes only through hits. For example, y 20 takes 6 to 3
		// with dust, and y 30 then takes it to 0 with sparks.
		car.timeActive = false;
		Into(car, 20);
		Assert.Equal(3, car.playTime);
		Assert.NotNull(GameObject.Find("dust(Clone)"));
		Into(car, 30);
		Assert.Equal(0, car.playTime);
		Assert.NotNull(GameObject.Find("spark(Clone)"));
		car.playTime = 6;
		Into(car, 8);
		Assert.Equal(car.playTime + car.gasBlastAmount, car.momentum);
		Do("key Escape");
		Assert.Equal(0, Position("car").y);
	}

	[Fact]
	public void Build2CountsOnTheClockFromTheFirstZombieAndABlastAdds()
	{
		Host.Load("thumpTestBuild2");
		var car = Get<thumpTestBuild2>("car");
		Into(car, 3);
		// A second zombie is copied 1.2 ahead of the car, so it is hit within the next 0.1 s.
		Object.Instantiate(GameObject.Find("zombie"), car.transform.position + new Vector3(0, 1.2f, 0), Quaternion.identity);
		Do("wait 0.1");
		Assert.Equal(6, car.countDownAmount);
		// Two hits set the countdown to 6, and the bank has already drained a little below that.
		Assert.InRange(car.playTime, 5.7f, 5.9f);
		Into(car, 8);
		Assert.Equal(car.playTime + car.gasBlastAmount, car.momentum, 0.1f);
	}

	[Fact]
	public void Build3CapsTheBankDrainsItEachFrameAndABlastAdds()
	{
		Host.Load("thumpTestBuild3");
		var car = Get<thumpTestBuild3>("car");
		car.playTime = 9;
		car.timeActive = true;
		Host.Frame();
		// A bank of 9 is first capped at topSpeed and then loses one frame's step in the same
		// frame.
		Assert.Equal(car.topSpeed - Host.step, car.playTime, 4);
		Into(car, 8);
		Assert.Equal(car.playTime + car.gasBlastAmount, car.momentum, 4);
	}

	[Fact]
	public void Build4TurnsAtRestCountsOnTheClockAndABlastAdds()
	{
		Host.Load("thumpTestBuild4");
		var car = Get<thumpTestBuild4>("car");
		car.gasAmount = 0;
		Do("axis 1", "wait 0.1", "axis 0");
		// With no gas, the axis turns the car in place, so y stays 0 while it yaws toward +x.
		Assert.Equal(0, Position("car").y);
		Assert.True(Forward(car).x > 0);
		car.gasAmount = 1;
		Into(car, 8);
		// Here momentum is the blast amount alone.
		Assert.Equal(car.gasBlastAmount, car.momentum);
		Into(car, 3);
		Do("wait 1");
		Assert.Equal(3, car.countDownAmount);
		Assert.InRange(car.playTime, 1.8f, 2f);
	}
}
