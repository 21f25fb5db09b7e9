/*
 * Returns to a scene with a fade, but only while the level is still running, meaning both the
 * shared timer and the bar value are above zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuReturn : MonoBehaviour {

	public string LoadScreen;

	public Image ScreenFader;

	public GameObject Audio_ButtonPress;

	public ProgressBarController thisPB;

	public void ButtonPressed(){

		if (Timer.thisTimer > 0f && thisPB.Absolute > 0f){

		Instantiate(Audio_ButtonPress);

		ScreenFader.CrossFadeAlpha (1f, 0.2f, false);

		// Load runs 0.5 s later, after the 0.2 s fade, and also resets the static answer counters
		// and levelInPlay.
		Invoke ("Load", 0.5f);

		}

	}

	void Load(){
		Application.LoadLevel (LoadScreen);
		Scores.CorrectAnswers = 0;
		Scores.AnswerCount = 0;

		NewGameManager.levelInPlay = false;
	}
}
