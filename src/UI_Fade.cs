/*
 * Fades UiObject's alpha to Amount over time seconds, once, at start.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_Fade : MonoBehaviour {

	public Image UiObject;
	public float Amount;
	public float time;

	// Use this for initialization
	void Start () {

		UiObject.CrossFadeAlpha (Amount, time, false);
	}

}
