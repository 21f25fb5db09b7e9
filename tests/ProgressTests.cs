/*
 * Checks a progress bar controller that maps an absolute value inside a min–max range to a 0–1
 * fraction, and a demo scene where a GUI slider and Next/Back buttons drive that bar, two particle
 * systems, the camera and a bar drawn in OnGUI; GUI draws are read back as strings.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class ProgressTests : GameTest
{
	[Fact]
	public void TheBarIsKeptWithinItsRangeAndTellsEachChangeOnItsOwnScale()
	{
		ProgressBarController bar = new GameObject("Bar").AddComponent<ProgressBarController>();
		bar.minValue = 20;
		bar.maxValue = 120;
		List<float> told = new List<float>();
		bar.OnValueChange += told.Add;

		// With the range 20–120, 70 sits at (70 − 20) / 100 = 0.5; a fraction of 0.25 gives 20 +
		// 0.25 × 100 = 45.
		bar.Absolute = 70;
		Assert.Equal(0.5f, bar.Percentile);
		bar.Percentile = 0.25f;
		Assert.Equal(45f, bar.Absolute);
		bar.Absolute = 500;
		Assert.Equal(1f, bar.Percentile);
		Assert.Equal(120f, bar.Absolute);
		// The bar is already clamped at 120, so 600 changes nothing and raises no event; the
		// expected list holds a single 120.
		bar.Absolute = 600;
		bar.Percentile = -3;
		Assert.Equal(20f, bar.Absolute);
		Assert.Equal(new[] { 70f, 45f, 120f, 20f }, told);
	}

	[Fact]
	public void TheSliderDrivesTheBarsCandleClockCameraAndOnGUIBar()
	{
		Host.Load("ProgressDemo");
		Host.Step();
		Assert.True(Get<ParticleSystem>("Candle").isPlaying);
		Assert.False(Get<ParticleSystem>("Clock").isPlaying);
		Assert.Equal(50f, Get<ProgressBarController>("Clock").Absolute);

		Host.guiSlider = 0.02f;
		Host.Run(0.1f);
		Assert.Equal(0.02f, Get<ProgressBarController>("Bar").Percentile);
		Assert.False(Get<ParticleSystem>("Candle").isPlaying);
		Host.guiSlider = 0.6f;
		Host.Run(0.1f);
		Assert.True(Get<ParticleSystem>("Candle").isPlaying);
		Assert.True(Get<ParticleSystem>("Clock").isPlaying);

		Host.guiClick = "Next";
		Host.Step();
		Assert.Equal(15f, Host.Find("Camera").transform.position.x);
		Assert.Contains(Host.guiDraws, draw => draw.StartsWith("label \"2/10"));
		Assert.DoesNotContain(Host.guiDraws, draw => draw.StartsWith("texture BarFill"));
		Host.guiClick = "Back";
		Host.Step();
		Assert.Equal(0f, Host.Find("Camera").transform.position.x);
		// The backing draw is 200 wide and the fill is 120, which is 0.6 × 200 with the slider
		// left at 0.6.
		for (int i = 0; i < 3; i++)
		{
			Host.guiClick = "Next";
			Host.Step();
		}
		Host.Step();
		Assert.Contains("texture BarBack (x 10, y 10, w 200, h 40) RGBA(0.5, 0.5, 0.5, 1)", Host.guiDraws);
		Assert.Contains("texture BarFill (x 10, y 10, w 120, h 40) RGBA(0, 1, 0, 1)", Host.guiDraws);
	}
}
