/*
 * Loads the menu scenes (splash, title, loading, dead and texture animator) and checks their timed
 * fades and their click-driven scene changes. Expected alphas and scene names are sampled at
 * cumulative wait times. Clicks are screen points that the scenes resolve to buttons.
 */
using UnityEngine;
using Xunit;

public class ScreenTests : Play
{
	static float Alpha => GameObject.Find("title").guiTexture.color.a;

	[Fact]
	public void SplashFadesTheTitleInAndOutThenLoadsTheTitleScreen()
	{
		Host.Load("thump_splash");
		Do("wait 0.3");
		// Alpha is partway up at 0.3 s, full at 0.6 s, still full at 3.4 s, and fading again at
		// 3.7 s.
		Assert.InRange(Alpha, 0.01f, 0.5f);
		Do("wait 0.3");
		Assert.Equal(1, Alpha);
		Do("wait 2.8");
		Assert.Equal(1, Alpha);
		Do("wait 0.3");
		Assert.InRange(Alpha, 0.01f, 0.5f);
		Assert.Equal("thump_splash", Application.loadedLevelName);
		Do("wait 0.4");
		// The title screen loads by 4.1 s.
		Assert.Equal("thump_title", Application.loadedLevelName);
	}

	[Fact]
	public void HoldingTheButtonOnTheSplashLoadsTheTitleScreenAtOnce()
	{
		Host.Load("thump_splash");
		Do("click 10 10");
		Assert.Equal("thump_title", Application.loadedLevelName);
	}

	[Fact]
	public void TextureAnimatorLoadsTheTitleScreenAfterThreeSeconds()
	{
		Host.Load("texture_animator1");
		Do("wait 2.9");
		Assert.Equal("texture_animator1", Application.loadedLevelName);
		Do("wait 0.2");
		Assert.Equal("thump_title", Application.loadedLevelName);
	}

	[Fact]
	public void AClickOnTheTitleLeadsThroughLoadingIntoTheGame()
	{
		Host.Load("thump_title");
		Do("click 240 160");
		Assert.Equal("thump_loading", Application.loadedLevelName);
		// Loading hands over to the game after a single 0.02 s wait.
		Do("wait 0.02");
		Assert.Equal("thumpTest3", Application.loadedLevelName);
	}

	[Theory]
	[InlineData("click 129 160", "thump_loading")]
	[InlineData("click 240 160", "thump_credits")]
	public void DeadScreenButtonsLoadTheirScenes(string click, string scene)
	{
		Host.Load("thump_dead");
		Do(click);
		Assert.Equal(scene, Application.loadedLevelName);
	}

	[Fact]
	public void DeadScreenExitQuits()
	{
		Host.Load("thump_dead");
		Do("click 351 160");
		Assert.True(Host.quit);
	}

	[Fact]
	public void ClicksThatMeetNoButtonOrOneBeyondRayDistanceDoNothing()
	{
		Host.Load("thump_dead");
		Do("click 240 300");
		// Moving the credits button out to z 15 makes the same click that hit it at 240 160 miss.
		GameObject.Find("credits button").transform.position = new Vector3(0, 0, 15);
		Do("click 240 160");
		Assert.Equal("thump_dead", Application.loadedLevelName);
		Assert.False(Host.quit);
	}
}
