/*
 * Handles one answer choice in a quiz round. A press must pass the shared canAnswer gate, the
 * timer and the progress-bar check; it then compares ButtonNumber with
 * NewGameManager.CorrectAnswerPos. A match plays a tick, random praise text and delayed effects; a
 * miss plays a cross and random scolding text. Either way it sets static flags on PBManager and
 * NewGameManager. Update runs a too-slow path with the same penalty flags when AnswerTimer raises
 * its flag.
 */
using UnityEngine;

public class AnswerButton : MonoBehaviour {

	/// <summary>
	/// Static, so one flag gates every button at once; it starts false, so presses do nothing until
	/// it is set true.
	/// </summary>
	public static bool canAnswer = false;
	public GameObject tick;
	public GameObject cross;
	public int ButtonNumber;
	public GameObject Audio_Correct, Audio_Fail;

	public GameObject Audio_ButtonPressCorrect, Audio_ButtonPressWrong;
	public GameObject Exp_Correct;
	private GameObject thisFlyingText;
	private GameObject spawnedFlyingText;
	public GameObject Great_FlyingText;
	public GameObject Right_FlyingText;
	public GameObject Correct_FlyingText;
	public GameObject Oohyeah_FlyingText;
	public GameObject Wrong_FlyingText;
	public GameObject Bad_FlyingText;
	public GameObject TooSlow_FlyingText;
	private int FlyingTextRandomInt;


	public ProgressBarController thisPB;

	void Update () {

	// FOR FREE PLAY MODE
		if (AnswerTimer.flagMove)
		{
			// The flag is cleared before the call so the too-slow path runs once per raise instead
			// of every frame.
			AnswerTimer.flagMove = false;
			Invoke ("UserNoAnswer", 0.0F);
			
		}


	}
	
	public void AnswerPress(){
		
		// All three must hold, so a press with the timer or the bar's Absolute at zero or below
		// does nothing.
		if (canAnswer && Timer.thisTimer > 0 && thisPB.Absolute > 0)
		{
			// The gate is closed before any effect, so a second press on this or another button
			// during the animations is ignored.
			canAnswer = false;
			if (ButtonNumber == NewGameManager.CorrectAnswerPos){
				
				Instantiate(Audio_ButtonPressCorrect);
				iTween.FadeTo(tick, iTween.Hash("a", 0.75f, "time", 0.1f, "easetype", iTween.EaseType.easeInOutSine));
				iTween.FadeTo(tick, iTween.Hash("a", 0f, "time", 0.3f, "easetype", iTween.EaseType.easeInOutSine, "delay", 0.7f));
				iTween.ScaleTo(tick, iTween.Hash("x", 1f, "y", 1f, "time", 0.5f, "easetype", iTween.EaseType.easeInOutSine));
				iTween.ScaleTo(tick, iTween.Hash("x", 0f, "y", 0f, "time", 0.0f, "easetype", iTween.EaseType.easeInOutSine, "delay", 1.1f));

				// The integer Range excludes its upper bound, so this yields 0 to 3 and picks one
				// of the four praise texts.
				FlyingTextRandomInt = Random.Range (0, 4);
				if (FlyingTextRandomInt == 0){thisFlyingText = Great_FlyingText;}
				if (FlyingTextRandomInt == 1){thisFlyingText = Correct_FlyingText;}
				if (FlyingTextRandomInt == 2){thisFlyingText = Right_FlyingText;}
				if (FlyingTextRandomInt == 3){thisFlyingText = Oohyeah_FlyingText;}

				
				spawnedFlyingText = Instantiate(thisFlyingText, new Vector3(0.5f,2, 0), Quaternion.identity);
				// The value is reused as the drift target: -1, 0 or 1 on x while the text rises to
				// y 8 over one second.
				FlyingTextRandomInt = Random.Range(-1, 2);
				iTween.MoveTo(spawnedFlyingText, iTween.Hash("x", FlyingTextRandomInt, "y", 8, "time", 1f, "easetype", iTween.EaseType.easeInOutSine));
				Destroy(spawnedFlyingText, 1);
				// The explosion comes at 0.85 seconds and the sound at 1.0 second, around when the
				// text, destroyed at 1 second, finishes rising.
				Invoke("CorrectExplosion", 0.85f);
				Invoke("CorrectAudio", 1.0f);
				PBManager.AddPower = true;
				NewGameManager.MoveFlags = true;
				
			}
			
			
			// This check and the one above compare the same values, so exactly one of the two
			// branches runs per press.
			if (ButtonNumber != NewGameManager.CorrectAnswerPos){
				
				Instantiate(Audio_ButtonPressWrong);
				iTween.FadeTo(cross, iTween.Hash("a", 0.75f, "time", 0.1f, "easetype", iTween.EaseType.easeInOutSine));
				iTween.FadeTo(cross, iTween.Hash("a", 0f, "time", 0.3f, "easetype", iTween.EaseType.easeInOutSine, "delay", 0.7f));
				iTween.ScaleTo(cross, iTween.Hash("x", 1f, "y", 1f, "time", 0.5f, "easetype", iTween.EaseType.easeInOutSine));
				iTween.ScaleTo(cross, iTween.Hash("x", 0f, "y", 0f, "time", 0.0f, "easetype", iTween.EaseType.easeInOutSine, "delay", 1.1f));
				
				// Yields 0 or 1, choosing between the two wrong-answer texts.
				FlyingTextRandomInt = Random.Range (0, 2);
				if (FlyingTextRandomInt == 0){thisFlyingText = Bad_FlyingText;}
				if (FlyingTextRandomInt == 1){thisFlyingText = Wrong_FlyingText;}
				
				spawnedFlyingText = Instantiate(thisFlyingText, new Vector3(0.5f,2, 0), Quaternion.identity);
				FlyingTextRandomInt = Random.Range(-1, 2);
				iTween.MoveTo(spawnedFlyingText, iTween.Hash("x", FlyingTextRandomInt, "y", 8, "time", 1f, "easetype", iTween.EaseType.easeInOutSine));
				iTween.FadeTo(spawnedFlyingText, iTween.Hash("a", 0.5f, "time", 0.5f, "easetype", iTween.EaseType.easeInOutSine, "delay", 0.5f));
				Destroy(spawnedFlyingText, 1);
				Invoke("AudioWrong", 1.0f);
				PBManager.DecreasePower = true;
				NewGameManager.MoveFlags = true;
				
			}
					
		}
	}

	/// <summary>
	/// Applies the wrong-answer penalty and flags with the too-slow text but no cross, and clears
	/// canAnswer so a late press is ignored.
	/// </summary>
	void UserNoAnswer()
	{
		canAnswer = false;

		thisFlyingText = TooSlow_FlyingText;
		spawnedFlyingText = Instantiate(thisFlyingText, new Vector3(0.5f,2, 0), Quaternion.identity);
		FlyingTextRandomInt = Random.Range(-1, 2);
		iTween.MoveTo(spawnedFlyingText, iTween.Hash("x", FlyingTextRandomInt, "y", 8, "time", 1f, "easetype", iTween.EaseType.easeInOutSine));
		iTween.FadeTo(spawnedFlyingText, iTween.Hash("a", 0.5f, "time", 0.5f, "easetype", iTween.EaseType.easeInOutSine, "delay", 0.5f));
		Destroy(spawnedFlyingText, 1);
		Invoke("AudioWrong", 1.0f);
		PBManager.DecreasePower = true;
		NewGameManager.MoveFlags = true;

	}
	
	void CorrectExplosion()
	{
		Instantiate(Exp_Correct, new Vector3(2.37f, 7.22f, 97.3f), Quaternion.identity);
	}
	
	void AudioWrong()
	{
		// Checked when the delayed call fires, so no sound plays if the timer ran out during the
		// one-second wait.
		if (Timer.thisTimer > 0)
		{
			Instantiate(Audio_Fail);
		}
	}
	
	void CorrectAudio()
	{
		if (Timer.thisTimer > 0)
		{
			Instantiate(Audio_Correct);
		}
	}
}
