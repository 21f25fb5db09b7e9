/*
 * Keeps a button dimmed and disabled until 5.5 seconds of game time have passed, then fades its
 * text up, enables it and plays a sound.
 */
using UnityEngine;
using UnityEngine.UI;

public class EnterButton : MonoBehaviour {

	public Text thisText;
	public Button thisButton;
	bool LightUpNow = false;

	public GameObject Audio_ButtonLight;

	// Use this for initialization
	void Start () {
		thisText.CrossFadeAlpha (0.1f, 0f, false);
		thisButton.interactable = false;
	}
	
	// Update is called once per frame
	void Update () {

		// Time.time counts from game start, so in a scene loaded later this can fire on the first
		// frame; LightUpNow limits it to once.
		if (Time.time > 5.5f && !LightUpNow){
			LightUpNow = true;
			thisText.CrossFadeAlpha (0.75f, 0.5f, false);

			thisButton.interactable = true;

			Instantiate (Audio_ButtonLight);
		}


	}
}
