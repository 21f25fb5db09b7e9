using UnityEngine;

/// <summary>
/// Holds a bar's value, as a share of the bar (Percentile, 0 to 1) or on the bar's own range
/// (Absolute, minValue to maxValue), and tells listeners of each change.
/// </summary>
public class ProgressBarController : MonoBehaviour {

	public float minValue = 0f;
	public float maxValue = 1f;

	/// <summary>
	/// Raised with the new Absolute value each time the value changes.
	/// </summary>
	public event System.Action<float> OnValueChange;

	private float percentile;

	public float Percentile {
		get { return percentile; }
		set {
			// Kept within the bar, so a drain past zero stops at exactly 0.
			float newPercentile = Mathf.Clamp01(value);
			if (newPercentile != percentile) {
				percentile = newPercentile;
				if (OnValueChange != null) {
					OnValueChange(Absolute);
				}
			}
		}
	}

	public float Absolute {
		// Rounded to five decimals, so 0.6 of a 0 to 100 bar reads 60 and not 60.000004.
		get { return (float)System.Math.Round(Mathf.Lerp(minValue, maxValue, percentile), 5); }
		set { Percentile = (value - minValue) / (maxValue - minValue); }
	}
}
