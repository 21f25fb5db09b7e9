/*
 * On start, scales the object to the given x, y and z sizes over time seconds after delay, with
 * sine easing.
 */
using UnityEngine;

public class ScaleTo : MonoBehaviour {
	public float xScale, yScale, zScale, time, delay;
	
	// Use this for initialization
	void Start () {
		
		iTween.ScaleTo(this.gameObject, iTween.Hash("x", xScale, "y", yScale, "z", zScale, "time", time, "delay", delay, "easetype", iTween.EaseType.easeInOutSine));
		
	}
}
