/*
 * On start, shakes the object's position by up to xShake and yShake for time seconds, after delay.
 */
using UnityEngine;

public class GenericShake : MonoBehaviour {

	public float xShake, yShake, time, delay;
	
	// Use this for initialization
	void Start()
	{
		iTween.ShakePosition(gameObject, iTween.Hash("x", xShake, "y", yShake, "time", time, "delay", delay));
	}
}
