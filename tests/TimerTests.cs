/*
 * Runs the timer scenes and checks that the number keys start, stop, resume, slow, reset and add
 * to the timer. It also checks how playTime is split into minutes, seconds and tenths and shown as
 * font sprites. The component is read through dynamic, so one test covers whichever timer type
 * each scene holds.
 */
using UnityEngine;
using Xunit;

public class TimerTests : Play
{
	[Theory]
	[InlineData("thumpTestTime1")]
	[InlineData("thumpTestTime2")]
	public void TheTimerKeysSwitchItsModes(string scene)
	{
		Host.Load(scene);
		dynamic timer = GameObject.Find("timer").GetComponent(typeof(MonoBehaviour));
		Do("key 1", "wait 1");
		Assert.Equal(Time.time, (float)timer.playTime, 3);
		Do("key 3");
		float stopped = timer.playTime;
		Do("wait 1");
		Assert.Equal(stopped, (float)timer.playTime);
		// For example, a stop at 75 s gives minutes 1.25, seconds 15 and fractions 0.
		Assert.Equal(stopped / 60 % 60, (float)timer.minutes, 4);
		Assert.Equal(stopped % 60, (float)timer.seconds, 4);
		Assert.Equal(stopped * 10 % 10, (float)timer.fractions, 3);
		Do("key 5", "wait 1");
		Assert.Equal(stopped + 1, (float)timer.playTime, 3);
		Do("press 4", "wait 1");
		// Holding 4 lets playTime gain only 0.02 over a whole second, and releasing it brings
		// timeScale back to 1.
		Assert.Equal(stopped + 1.02f, (float)timer.playTime, 3);
		Do("release 4", "wait 0.02");
		Assert.Equal(1, Time.timeScale);
		Do("key 8", "key 8");
		Assert.Equal(5, (float)timer.addToTime);
		Do("key 9");
		Assert.Equal(10, (float)timer.addToTime);
		Do("key 2", "key 9", "wait 0.02");
		Assert.Equal(Time.timeSinceLevelLoad + 5, (float)timer.playTime, 3);
		Do("key 0", "wait 0.02");
		Assert.InRange((float)timer.playTime, 0.001f, Time.realtimeSinceStartup);
		Do("key 6", "key 1", "wait 1");
		// Key 6 resets the timer, so starting again with 1 counts from zero.
		Assert.Equal(1.02f, (float)timer.playTime, 3);
		Do("key 3");
		stopped = timer.playTime;
		Do("wait 1", "key 5", "wait 1");
		Assert.Equal(stopped + 1, (float)timer.playTime, 3);
	}

	[Fact]
	public void TheFontSpritesShowTheDigitsOfPlayTime()
	{
		Host.Load("thumpTestTime1");
		Get<thumpTestTime1>("timer").playTime = 1234;
		Host.Frame();
		for (int digit = 1; digit <= 4; digit++)
		{
			var material = Get<Renderer>("font" + digit).material;
			Assert.Equal(0.1f, material.mainTextureScale.x, 4);
			// With 1234, font1 to font4 get offsets 0.4, 0.3, 0.2 and 0.1, so font1 shows the ones
			// digit and each offset is the digit value over ten.
			Assert.Equal((5 - digit) / 10f, material.mainTextureOffset.x, 4);
		}
	}
}
