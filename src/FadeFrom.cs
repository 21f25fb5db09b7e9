/*
 * On start, fades the object in from alpha FadeLevel to its current alpha over time seconds, after
 * delay.
 */
using UnityEngine;

public class FadeFrom : MonoBehaviour {
	public float FadeLevel;
	public float time;
	public float delay;

	// Use this for initialization
	void Start () {
	 	
		iTween.FadeFrom(this.gameObject, iTween.Hash("a", FadeLevel, "time", time, "delay", delay, "easetype", iTween.EaseType.easeInOutSine));

	}
}
