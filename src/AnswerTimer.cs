/*
 * Drains an image's fill and shifts its color from StartColor toward FinishColor while a level
 * runs, then sets the static flagMove when the fill empties. Expiry and UserAnswered both pause
 * the countdown and call AnswerTimerReset 2.5 seconds later to refill it.
 */
using UnityEngine;
using UnityEngine.UI;

public class AnswerTimer : MonoBehaviour {

	public Image AnswerTimeDisplay;
	public ProgressBarController thisPB;	
	private Color   lerpedColor;
	public Color    StartColor;
	public Color    FinishColor;
	private float   lerptime; 
	public float    smooth;
	public static bool flagMove = false;
	private bool IsActive = true;
	
	void Start () {
		AnswerTimeDisplay.fillAmount = 1;
		AnswerTimeDisplay.material.color = StartColor;
	}
	
	// Update is called once per frame
	void Update () {

		if(IsActive && Timer.thisTimer < 60.0f && Timer.thisTimer > 0.0f && thisPB.Absolute > 0.0f && NewGameManager.levelInPlay )
		{
			// The fill drops by 1/7 each second, so a full bar empties in about 7 seconds; Image
			// clamps fillAmount at 0, so the exact check below can match.
			AnswerTimeDisplay.fillAmount -= Time.deltaTime/7f;
			
			lerptime += Time.deltaTime;
			AnswerTimeDisplay.material.color = Color.Lerp(StartColor, FinishColor, lerptime/smooth);

		}

		if(AnswerTimeDisplay.fillAmount == 0 && IsActive)
		{
			// Clearing IsActive stops this block from running again each frame until the reset.
			IsActive = false;
			flagMove = true;
			Invoke("AnswerTimerReset",2.5f);
		}
	}

	void AnswerTimerReset(){
		AnswerTimeDisplay.fillAmount = 1;
		AnswerTimeDisplay.material.color = StartColor;
		lerptime = 0;
		IsActive = true;
	}

	public void UserAnswered(){
		AnswerTimeDisplay.material.color = StartColor;
		AnswerTimeDisplay.fillAmount = 1;
		IsActive = false;
		Invoke("AnswerTimerReset",2.5f);
	}
}
