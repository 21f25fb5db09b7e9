/*
 * Plays a sound, fades the screen in 0.2 s and after 0.5 s loads LoadScreen. Load also resets the
 * static answer counters and levelInPlay; unlike MenuReturn, there is no in-play check.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScreenLoad : MonoBehaviour {

	public string LoadScreen;

	public Image ScreenFader;

	public GameObject Audio_ButtonPress;

	public void ButtonPressed(){

		Instantiate(Audio_ButtonPress);

		ScreenFader.CrossFadeAlpha (1f, 0.2f, false);

		Invoke ("Load", 0.5f);
	}

	void Load(){
		Application.LoadLevel (LoadScreen);
		Scores.CorrectAnswers = 0;
		Scores.AnswerCount = 0;

		NewGameManager.levelInPlay = false;
	}
}
