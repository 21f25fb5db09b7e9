/*
 * Tests the menu scenes on the host's frame clock, where Run(s) steps s / 0.02 frames, rounded.
 * The tests cover the splash light and its timed scene change, and the timing and fade of the
 * title's Start button. They also cover the Rate and Exit buttons, and the level select's saved
 * ranks, locks, medals and flags. Further tests cover how LevelNav picks its scenes and how the
 * title scenery moves. Assertions read shown alpha, renderer colours, transforms, saved
 * preferences and the host log, which records spawned audio prefabs, opened pages and the quit in
 * order.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void SplashLightsAtTwoGoesOutAtFourAndOpensTheTitleAtFive()
	{
		Host.Load("Splash");
		// The runs add up to 1.9, 2.1, 4.1, 4.9 and 5.1 seconds. Each check falls a tenth of a
		// second before or after the moment named in the test.
		Host.Run(1.9f);
		Assert.Equal(0f, Get<Light>("Light").intensity);
		Host.Run(0.2f);
		Assert.True(Get<Light>("Light").intensity > 0f);
		Host.Run(2f);
		Assert.Equal(0f, Get<Light>("Light").intensity);
		Host.Run(0.8f);
		Assert.Equal("Splash", Host.scene);
		Host.Run(0.2f);
		Assert.Equal("Title", Host.scene);
		Assert.Equal(1, Spawned("Audio_Splash"));
	}

	[Fact]
	public void StartStaysDimAndDeadUntilFiveAndAHalfSecondsThenFadesAndLoadsTheLevelSelect()
	{
		Host.Load("Title");
		Host.Run(5.4f);
		// At 5.4 s the Start text's alpha is about 0.1, to three decimals. Click returns false
		// when no object named Start is active, unscaled and has an interactable Button.
		Assert.Equal(0.1f, Get<Text>("Start").shownAlpha, 3);
		Assert.False(Host.Click("Start"));
		Host.Run(0.2f);
		Assert.Equal(1, Spawned("Audio_ButtonLight"));
		Assert.True(Host.Click("Start"));
		Host.Run(1f);
		Assert.Equal(1, Spawned("Audio_PressButton"));
		// A second after the click, a Fader alpha between 0.3 and 0.7 shows the fade under way.
		// The level select is loaded 2.2 s after the click.
		Assert.InRange(Colour("Fader").a, 0.3f, 0.7f);
		Host.Run(1.2f);
		Assert.Equal("TitleScreen2", Host.scene);
	}

	[Fact]
	public void ExitQuitsAndTheRateButtonsOpenTheirStorePages()
	{
		Host.Load("Title");
		Host.Click("Rate");
		Host.Click("RateCN");
		Host.Click("Exit");
		// GetRange(1, 6) skips the first log entry and expects exactly the six after it. This
		// checks the order of sounds, opened pages and the quit across the three clicks, not just
		// that they appear.
		Assert.Equal(new[] { "spawned Audio_Press (Clone)", "opened market://details?id=com.GarteLin.FlagzNew",
			"opened http://www.wandoujia.com/apps/com.GarteLin.FlagzNew", "spawned Audio_Press (Clone)", "quit",
			"spawned Audio_Press (Clone)" }, Host.log.GetRange(1, 6));
		Assert.True(Host.quit);
	}

	[Fact]
	public void ALevelClickStoresTheLevelAndOpensLevelNavHalfASecondLaterAndResetClearsRanks()
	{
		PlayerPrefs.SetInt("Level1", 3);
		Host.Load("TitleScreen2");
		Host.Click("Level2");
		// The scene is unchanged 0.4 s after the click and has changed by 0.6 s, which brackets
		// the half-second delay. The Reset click in between clears Level1 at once, with no frame
		// stepped.
		Host.Run(0.4f);
		Assert.Equal("TitleScreen2", Host.scene);
		Assert.Equal(2, PlayerPrefs.GetInt("CurrentLevel"));
		Host.Click("Reset");
		Assert.Equal(0, PlayerPrefs.GetInt("Level1"));
		Host.Run(0.2f);
		Assert.Equal("LevelNav", Host.scene);
	}

	[Fact]
	public void ALevelOpensOnlyOnAGoldParentAndShowsItsSavedMedalAndFlags()
	{
		PlayerPrefs.SetInt("Level1", 3);
		PlayerPrefs.SetInt("Level2", 2);
		Host.Load("TitleScreen2");
		// Level1 holds 3 and Level2 holds 2, so level 2 opens under a gold level 1 and level 3
		// stays locked under a silver level 2. The click on Level3 is refused right after Start
		// has run, before any frame.
		Assert.False(Host.Click("Level3"));
		Host.Run(3.5f);

		Assert.True(Get<Button>("Level2").interactable);
		Assert.Null(Host.Find("Lock2"));
		Assert.False(Get<Button>("Level3").interactable);
		Assert.NotNull(Host.Find("Lock3"));
		Assert.Equal(0.05f, Get<Text>("Level3").shownAlpha);

		Assert.NotNull(Host.Find("Gold1"));
		Assert.NotNull(Host.Find("Silver2"));
		Assert.Null(Host.Find("Gold2"));
		// A shown medal has x scale 0.006 and a hidden one has 0. The host's Click also treats an
		// x scale of 0 as not shown.
		Assert.Equal(0.006f, Host.Find("MedalGold1").transform.localScale.x);
		Assert.Equal(0.006f, Host.Find("MedalSilver2").transform.localScale.x);
		Assert.Equal(0f, Host.Find("MedalSilver1").transform.localScale.x);

		// Flags fade in on the open levels only, from that level's five.
		Assert.True(Colour("Flag2").a > 0f);
		// Level 2's flag must carry one of that level's five textures.
		Assert.Contains(Get<Renderer>("Flag2").sharedMaterial.mainTexture.name, new[] { "Japan", "Brazil", "Canada", "Mexico", "India" });
		Assert.Equal(0f, Colour("Flag3").a);
	}

	[Fact]
	public void LevelNavShowsTheStoredLevelAndLoadsItsStoryAndFreePlayScenes()
	{
		// With no level stored, Play loads nothing.
		Host.Load("LevelNav");
		Host.Click("Play");
		Host.Step();
		Assert.Equal("LevelNav", Host.scene);

		// The scene is loaded again after CurrentLevel is set to 3, and one Step lets Start run.
		// After that, the name and colour checks and the Play and FreePlay clicks all follow the
		// stored number.
		PlayerPrefs.SetInt("CurrentLevel", 3);
		Host.Load("LevelNav");
		Host.Step();
		Assert.Equal("Level 3", Get<Text>("LevelName").text);
		Assert.Equal(Color.red, Get<Text>("LevelName").color);
		Host.Click("Play");
		Host.Step();
		Assert.Equal("Level3", Host.scene);

		Host.Load("LevelNav");
		Host.Click("FreePlay");
		Host.Step();
		Assert.Equal("FreePlay3", Host.scene);
	}

	[Fact]
	public void TheTitleSceneryMovesScrollsTiltsFadesAndSpins()
	{
		// The mouse is set before Load, so the scene sees this position from its first frame. The
		// camera's exact tilt and position are checked later with it in place.
		Input.mousePosition = new Vector3(1280, 720, 0);
		Host.Load("Title");
		// At 0.5 s the tweens are mid-way: the title is partly faded in, the shaker is off zero
		// and the spinner is part way round.
		Host.Run(0.5f);
		Assert.InRange(Colour("Title").a, 0.01f, 0.5f);
		Assert.NotEqual(0f, Host.Find("Shaker").transform.position.x);
		Assert.InRange(Host.Find("Spinner").transform.localEulerAngles.z, 1f, 179f);
		Host.Run(2.5f);

		// At 3 s in all, the background offset of 0.3 and the cloud offset of 0.15 show the clouds
		// scrolling at half the background's rate.
		Assert.Equal(0.3f, Get<Renderer>("Background").sharedMaterial.mainTextureOffset.x, 3);
		Assert.Equal(0.15f, Get<Renderer>("Clouds").sharedMaterial.mainTextureOffset.x, 3);
		Transform camera = Host.Find("Camera").transform;
		Assert.Equal(new Vector3(-5, -10, 0), camera.localEulerAngles);
		Assert.Equal(new Vector3(1, -0.5f, 0), camera.localPosition);
		Assert.True(Host.Find("World").transform.localEulerAngles.y < 0f);
		Assert.InRange(Host.Find("Ticker").transform.position.x, -20f, -1f);
		// The cloud reached x 10 at 2.5 s, jumped back to -10 and set off again.
		Assert.InRange(Host.Find("Cloud").transform.position.x, -10f, -8f);
		Assert.NotEqual(1f, Host.Find("Logo").transform.localScale.x);
		// By 3 s the one-shot tweens have ended on exact end values. The title alpha is 1, the
		// shaker is back at its start, the spinner is at 0 and the badge is at scale 2. This holds
		// because the iTween here writes the end value exactly when a tween reaches its end, and a
		// shake ends where it began.
		Assert.Equal(1f, Colour("Title").a);
		Assert.Equal(0.3f, Colour("Glow").a, 3);
		Assert.Equal(-3f, Host.Find("Plane").transform.position.y);
		Assert.Equal(new Vector3(), Host.Find("Shaker").transform.position);
		Assert.Equal(0f, Host.Find("Spinner").transform.localEulerAngles.z);
		Assert.Equal(new Vector3(2, 2, 2), Host.Find("Badge").transform.localScale);
		Assert.Equal(0f, Get<Image>("Overlay").shownAlpha);
		// The cutoff follows 0.5 + 0.5 × sin of the current time, within four decimals, so it
		// swings between 0 and 1. Here the time is 150 frames × 0.02 = 3 s.
		Assert.Equal(0.5f + 0.5f * Mathf.Sin(Time.time), Get<Renderer>("Cutout").sharedMaterial.GetFloat("_Cutoff"), 4);
	}
}
