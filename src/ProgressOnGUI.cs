using UnityEngine;

/// <summary>
/// A progress bar painted with OnGUI: the secondary texture in color2 as the background over the
/// area, and the main texture in color1 as the fill over the share of the area that the bar's
/// value fills, from the left, or from the bottom when vertical.
/// </summary>
public class ProgressOnGUI {

	private Texture mainTex, secondaryTex;
	private float capSize;
	private Color color1, color2;
	private ProgressBarController progress;
	private Rect area;
	private bool isVertical;
	private float minValue, maxValue;
	private bool normalizeValueToMinMax;

	public ProgressOnGUI (Texture mainTex, Texture secondaryTex, float capSize, Color color1, Color color2, ProgressBarController progress, Rect area, bool isVertical, float minValue, float maxValue, bool normalizeValueToMinMax) {
		this.mainTex = mainTex;
		this.secondaryTex = secondaryTex;
		this.capSize = capSize;
		this.color1 = color1;
		this.color2 = color2;
		this.progress = progress;
		this.area = area;
		this.isVertical = isVertical;
		this.minValue = minValue;
		this.maxValue = maxValue;
		this.normalizeValueToMinMax = normalizeValueToMinMax;
	}

	public void Draw () {

		// Normalized: minValue to maxValue of the bar's range fills 0 to 1. Otherwise the share
		// is the bar's own, kept between minValue and maxValue.
		float share;
		if (normalizeValueToMinMax) {
			share = Mathf.Clamp01((progress.Absolute - minValue) / (maxValue - minValue));
		} else {
			share = Mathf.Clamp(progress.Percentile, minValue, maxValue);
		}

		GUI.color = color2;
		GUI.DrawTexture(area, secondaryTex);

		// The fill is never shorter than its end cap, so the cap's shape always shows.
		GUI.color = color1;
		if (isVertical) {
			float height = Mathf.Clamp(area.height * share, capSize, area.height);
			GUI.DrawTexture(new Rect(area.x, area.y + area.height - height, area.width, height), mainTex);
		} else {
			GUI.DrawTexture(new Rect(area.x, area.y, Mathf.Clamp(area.width * share, capSize, area.width), area.height), mainTex);
		}
	}
}
