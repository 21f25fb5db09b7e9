/*
 * On start, rotates the object from the given angles back to its current rotation over time
 * seconds, after delay.
 */
using UnityEngine;

public class RotateFrom : MonoBehaviour {
	public float X, Y, Z, time, delay;
	
	// Use this for initialization
	void Start () {

		iTween.RotateFrom(this.gameObject, iTween.Hash("x", X, "y", Y, "z", Z, "time", time, "delay", delay, "easetype", iTween.EaseType.easeInOutSine));

	}
}
