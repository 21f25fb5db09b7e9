/*
 * On start, tweens the object's alpha to fadeAmount over fadeTime seconds after fadeDelay, with
 * sine ease in and out.
 */
using UnityEngine;

public class GenericFadeScript : MonoBehaviour {
	public float fadeAmount;
	public float fadeTime;
	public float fadeDelay;
	
	// Use this for initialization
	void Start () {
		
		iTween.FadeTo(this.gameObject, iTween.Hash("a", fadeAmount, "time", fadeTime, "delay", fadeDelay, "easetype", iTween.EaseType.easeInOutSine));
		
	}
}
