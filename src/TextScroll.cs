/*
 * After delay seconds, moves the object linearly to x = toXpos over Time seconds, restarting from
 * its start position on each loop.
 */
using UnityEngine;

public class TextScroll : MonoBehaviour {
	
	public float toXpos;
	public float Time;
	public float delay;
	
	// Use this for initialization
	void Start () {
		Invoke ("StartScroll", delay);
	}
	
	void StartScroll () {
		
		iTween.MoveTo (gameObject, iTween.Hash ("x", toXpos, "time", Time, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));
		
	}
}
