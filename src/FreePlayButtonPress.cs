/*
 * Handles one answer button. The first press while FreePlayManager3.CanAnswer is set locks out
 * further answers, tells the manager whether this button's ButtonIdentifier matches
 * CorrectAnswerPos, and fades the accuracy display out. After 0.75 s a tick or a cross fades in
 * with its sound, the saved counters update and the accuracy display returns. The mark fades away
 * again 1 s later.
 */
using UnityEngine;
using UnityEngine.UI;

public class FreePlayButtonPress : MonoBehaviour {

	/// <summary>
	/// Compared with FreePlayManager3.CorrectAnswerPos, which runs from 1 to 4.
	/// </summary>
	public int ButtonIdentifier;
	public Image tick;
	public Image cross;
	public GameObject Audio_Success;
	public GameObject Audio_Fail;
	public string FP_Acc_LevelNameCorrect;
	public string FP_Acc_LevelNameAtt;
	public Image AccuracyFill;
	public Text AccText;
	public Image AccTextBorder1;
	public Image AccTextBorder2;


	// Use this for initialization
	void Start () {

		// A zero-duration fade hides both marks at once.
		tick.CrossFadeAlpha (0, 0, false);
		cross.CrossFadeAlpha (0, 0, false);

	}
	
	public void ButtonPressed () {
		
		if ((FreePlayManager3.CanAnswer)) {
			
			// Clearing CanAnswer here means only the first press of a round counts;
			// FreePlayManager3.AllowAnswer sets it again for the next round.
			FreePlayManager3.CanAnswer = false;
			FreePlayManager3.UserHasAnswered = true;
			
			if (ButtonIdentifier == FreePlayManager3.CorrectAnswerPos) {
				
				Invoke("Tick", 0.75f);
				FreePlayManager3.TurnTextGreen = true;
				
			} else if (ButtonIdentifier != FreePlayManager3.CorrectAnswerPos) {
				
				Invoke ("Cross", 0.75f);
				FreePlayManager3.TurnTextRed = true;
				
			}
			
			//Accuracy Fade Out
			AccuracyFill.CrossFadeAlpha(0, 0.5f, false);
			AccText.CrossFadeAlpha(0, 0.5f, false);
			AccTextBorder1.CrossFadeAlpha(0, 0.5f, false);
			AccTextBorder2.CrossFadeAlpha(0, 0.5f, false);
			
		}

	}

	void Tick () {
		
		tick.CrossFadeAlpha (1, 0.5f, true);
		
		Instantiate (Audio_Success);
		
		Invoke ("tickcrossfade", 1f);
		
		// A missing key reads as 0, so the first correct answer stores 1 in each key. The correct
		// count only rises here, while the attempt count also rises in Cross.
		PlayerPrefs.SetFloat (FP_Acc_LevelNameCorrect, PlayerPrefs.GetFloat (FP_Acc_LevelNameCorrect) + 1);
		PlayerPrefs.SetFloat (FP_Acc_LevelNameAtt, PlayerPrefs.GetFloat (FP_Acc_LevelNameAtt) + 1);
		
		//Accuracy Fade In
		AccuracyFill.CrossFadeAlpha(1, 0.5f, false);
		AccText.CrossFadeAlpha(1, 0.5f, false);
		AccTextBorder1.CrossFadeAlpha(1, 0.5f, false);
		AccTextBorder2.CrossFadeAlpha(1, 0.5f, false);
		
	}

	void Cross () {
		
		cross.CrossFadeAlpha (1, 0.5f, true);
		
		Instantiate (Audio_Fail);
		
		Invoke ("tickcrossfade", 1f);
		
		PlayerPrefs.SetFloat (FP_Acc_LevelNameAtt, PlayerPrefs.GetFloat (FP_Acc_LevelNameAtt) + 1);
		
		//Accuracy Fade In
		AccuracyFill.CrossFadeAlpha(1, 0.5f, false);
		AccText.CrossFadeAlpha(1, 0.5f, false);
		AccTextBorder1.CrossFadeAlpha(1, 0.5f, false);
		AccTextBorder2.CrossFadeAlpha(1, 0.5f, false);
		
	}

	void tickcrossfade () {
		
		tick.CrossFadeAlpha (0, 0.5f, true);
		cross.CrossFadeAlpha (0, 0.5f, true);
		
	}

}
