/*
 * Counts down a shared 60-second level timer, shows it to one decimal and manages the warning
 * sounds. The countdown only advances while NewGameManager.levelInPlay is true, and the tick-tock
 * loop starts on the first running frame. Below 10 s the text pulses and a ten-second sound plays
 * once. The danger sound follows the bar's Absolute value crossing 0.1, and all three sounds are
 * destroyed once time or the bar reaches zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class Timer : MonoBehaviour {

	public GameObject TimerText;

	/// <summary>
	/// Static, so Scores and MenuReturn read it directly; Start sets it back to 60 on each scene
	/// load.
	/// </summary>
	public static float thisTimer;


	public ProgressBarController thisPB;

	public GameObject Audio_10sec;
	GameObject ThisAudio_10sec;
	bool AudioStarted = false;

	bool TickTockStarted = false;
	public GameObject TickTockAudio;
	GameObject thisTickTockAudio;

	public GameObject Audio_Danger;
	GameObject thisDangerAudio;
	bool DangerAudioStarted = false;


	// Use this for initialization
	void Start () {

        thisTimer = 60;

	}
	
	// Update is called once per frame
	void Update () {

		if (!NewGameManager.levelInPlay) {
			TimerText.GetComponent<Text> ().text = thisTimer.ToString ("F1");
		}
		if (NewGameManager.levelInPlay && thisTimer > 0) {

			TimerText.GetComponent<Text> ().text = thisTimer.ToString("F1");
           

            // The last frame can take the value slightly below 0; the > 0 test above then stops
            // further ticks.
            thisTimer -= Time.deltaTime;


			if (!TickTockStarted){
				TickTockStarted = true;
				thisTickTockAudio = Instantiate(TickTockAudio, transform.position, transform.rotation);
			}


		}


		if (thisTimer < 10 && thisTimer > 0){
			TimerText.GetComponent<Text>().material.color = Color.white;

			// The flag keeps the ten-second sound and the text's looping pulse to a single instance.
			if (!AudioStarted){
				AudioStarted = true;
				iTween.ScaleBy (TimerText, iTween.Hash ("x", 1.2, "y", 1.2, "time", 0.5f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
				iTween.MoveBy(TimerText, iTween.Hash("x", 0.2f, "y", -0.2f, "time", 0.5f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
				ThisAudio_10sec = Instantiate (Audio_10sec);
			}
		}

		// At 0.1 or below the sound spawns once; rising above 0.1 destroys it and rearms the flag,
		// so 0.08, 0.15, 0.05 plays it twice.
		if (thisPB.Absolute <=0.1f && !DangerAudioStarted){
			DangerAudioStarted = true;
			thisDangerAudio = Instantiate (Audio_Danger);
		} else if (thisPB.Absolute > 0.1f && DangerAudioStarted){
			DangerAudioStarted = false;
			Destroy (thisDangerAudio, 0f);
		}


		// This cleanup repeats on every frame after time-out, not just the first.
		if (thisTimer <= 0f){
			Destroy (ThisAudio_10sec, 0f);
			Destroy (thisTickTockAudio, 0f);
			Destroy (thisDangerAudio, 0f);
		}

		if (thisPB.Absolute <=0f){
			Destroy (ThisAudio_10sec, 0f);
			Destroy (thisTickTockAudio, 0f);
			Destroy (thisDangerAudio, 0f);
		}

	}
}
