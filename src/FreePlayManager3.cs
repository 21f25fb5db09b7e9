/*
 * Runs a repeating four-choice quiz. Each round picks one target flag that has not yet been
 * answered correctly, plus three other distinct flags. It shows the target's texture on FlagPos
 * and writes each flag's Chinese, English and phonetic child texts into randomly ordered answer
 * slots. FreePlayButtonPress reaches this class only through the static fields: it sets
 * UserHasAnswered and a colour flag, and Update consumes both. Update then schedules RemoveFlag,
 * which plays the old flag's audio, shrinks FlagPos, fades the texts out and calls AnswerSetup 1 s
 * later, restarting the cycle.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class FreePlayManager3 : MonoBehaviour {

	/// <summary>
	/// Start appends Flag1 to Flag30 after whatever entries the list already holds.
	/// </summary>
	public List<GameObject> Flags = new List<GameObject> ();
	/// <summary>
	/// Flags answered correctly. They are kept out of the target slot until this list is as long as
	/// Flags, but they can still appear as wrong options.
	/// </summary>
	public List<GameObject> FlagBlockList = new List<GameObject> ();

	public GameObject Flag1;
	public GameObject Flag2;
	public GameObject Flag3;
	public GameObject Flag4;
	public GameObject Flag5;
	public GameObject Flag6;
	public GameObject Flag7;
	public GameObject Flag8;
	public GameObject Flag9;
	public GameObject Flag10;
	public GameObject Flag11;
	public GameObject Flag12;
	public GameObject Flag13;
	public GameObject Flag14;
	public GameObject Flag15;
	public GameObject Flag16;
	public GameObject Flag17;
	public GameObject Flag18;
	public GameObject Flag19;
	public GameObject Flag20;
	public GameObject Flag21;
	public GameObject Flag22;
	public GameObject Flag23;
	public GameObject Flag24;
	public GameObject Flag25;
	public GameObject Flag26;
	public GameObject Flag27;
	public GameObject Flag28;
	public GameObject Flag29;
	public GameObject Flag30;

	/// <summary>
	/// The current round: index 0 is always the target flag, and indices 1 to 3 are the
	/// distractors.
	/// </summary>
	public List<GameObject> Final4 = new List<GameObject>();

	public Text AnswerPos1_Chinese;
	public Text AnswerPos1_English;
	public Text AnswerPos1_Phonetic;
	public Text AnswerPos2_Chinese;
	public Text AnswerPos2_English;
	public Text AnswerPos2_Phonetic;
	public Text AnswerPos3_Chinese;
	public Text AnswerPos3_English;
	public Text AnswerPos3_Phonetic;
	public Text AnswerPos4_Chinese;
	public Text AnswerPos4_English;
	public Text AnswerPos4_Phonetic;

	/// <summary>
	/// Shows the target flag's texture; it is scaled and faded in and out by iTween each round.
	/// </summary>
	public GameObject FlagPos;

	private int RandomFlagSelector;
	private int RandomFlagPosSelector;
	/// <summary>
	/// Holds a value from 1 to 4, naming the slot that holds Final4[0].
	/// </summary>
	public static int CorrectAnswerPos;
	/// <summary>
	/// Stays false until AllowAnswer runs 1.1 s after each AnswerSetup.
	/// </summary>
	public static bool CanAnswer;
	public static bool UserHasAnswered;
	/// <summary>
	/// Set from the target flag in AnswerSetup but only played in RemoveFlag, before the next
	/// AnswerSetup replaces it. So the audio heard after an answer belongs to the flag that was
	/// just asked.
	/// </summary>
	private Transform thisFlagAudio;
	public static bool TurnTextRed;
	public static bool TurnTextGreen;
	/// <summary>
	/// The CorrectText object matching CorrectAnswerPos. It gets the green or red highlight
	/// whichever button was pressed.
	/// </summary>
	private GameObject thisCorrectText;
	public GameObject CorrectText1;
	public GameObject CorrectText2;
	public GameObject CorrectText3;
	public GameObject CorrectText4;

	public GameObject EXP_FlagEntrance;
	private GameObject thisExp;


	// Use this for initialization
	void Start () {

		Flags.Add (Flag1);
		Flags.Add (Flag2);
		Flags.Add (Flag3);
		Flags.Add (Flag4);
		Flags.Add (Flag5);
		Flags.Add (Flag6);
		Flags.Add (Flag7);
		Flags.Add (Flag8);
		Flags.Add (Flag9);
		Flags.Add (Flag10);
		Flags.Add (Flag11);
		Flags.Add (Flag12);
		Flags.Add (Flag13);
		Flags.Add (Flag14);
		Flags.Add (Flag15);
		Flags.Add (Flag16);
		Flags.Add (Flag17);
		Flags.Add (Flag18);
		Flags.Add (Flag19);
		Flags.Add (Flag20);
		Flags.Add (Flag21);
		Flags.Add (Flag22);
		Flags.Add (Flag23);
		Flags.Add (Flag24);
		Flags.Add (Flag25);
		Flags.Add (Flag26);
		Flags.Add (Flag27);
		Flags.Add (Flag28);
		Flags.Add (Flag29);
		Flags.Add (Flag30);
		
		// Schedules the first round; AnswerSetup's own timers then drive every later step.
		Invoke ("AnswerSetup", 0);

		// The English texts start white because the answer highlight changes their material
		// colour.
		AnswerPos1_English.GetComponent<Text>().material.color = Color.white;
		AnswerPos2_English.GetComponent<Text>().material.color = Color.white;
		AnswerPos3_English.GetComponent<Text>().material.color = Color.white;
		AnswerPos4_English.GetComponent<Text>().material.color = Color.white;
		
	}
	
	// Update is called once per frame
	void Update () {
	
		// Resetting the flag here means RemoveFlag is scheduled once per answer, even though
		// Update runs every frame.
		if (UserHasAnswered) {

			CanAnswer = false;
			UserHasAnswered = false;
			Invoke ("RemoveFlag", 0);

		}

		// On a correct answer the text turns green, pulses in scale, and the target flag is
		// blocked from being asked again.
		if (TurnTextGreen == true) {

			TurnTextGreen = false;

			thisCorrectText.GetComponent<Text>().material.color = Color.green;

			// The 1.75 s delay puts the colour reset after the texts have faded out (0.5 s to 1 s
			// after the answer) and before they fade back in at about 2 s.
			Invoke ("ChangeIncorrectTextColorBack", 1.75f);
			
			iTween.ScaleTo (thisCorrectText, iTween.Hash ("x", 0.45f, "y", 0.6f, "time", 0.5f));
			// This tween waits 1 s, so it starts just after the 0.5 s grow ends and brings the
			// scale back to 0.3 by 0.45 over 0.75 s.
			iTween.ScaleTo (thisCorrectText, iTween.Hash ("x", 0.3f, "y", 0.45f, "time", 0.75f, "delay", 1f));

			// Final4[0] is still the answered flag here, because AnswerSetup only rebuilds Final4
			// about 1 s later.
			FlagBlockList.Add(Final4[0]);

		}

		// On a wrong answer the correct slot's text turns red, not the pressed one, and the flag
		// stays eligible to be asked again.
		if (TurnTextRed == true) {

			TurnTextRed = false;
			
			thisCorrectText.GetComponent<Text>().material.color = Color.red;
			
			Invoke ("ChangeIncorrectTextColorBack", 1.75f);
			
			iTween.ScaleTo (thisCorrectText, iTween.Hash ("x", 0.45f, "y", 0.6f, "time", 0.5f));
			iTween.ScaleTo (thisCorrectText, iTween.Hash ("x", 0.3f, "y", 0.45f, "time", 0.75f, "delay", 1f));
			iTween.ColorTo(thisCorrectText, iTween.Hash ("r", 255, "time", 0.5f));
		}
	}


	/// <summary>
	/// Builds a round by rejection sampling: first a target outside FlagBlockList, then three
	/// distractors distinct from everything already in Final4.
	/// </summary>
	void AnswerSetup () {

		Final4.Clear();
		
		// Once every flag is blocked, the block list is emptied; without this the loop below could
		// never find an unblocked target.
		if (FlagBlockList.Count == Flags.Count) {
			FlagBlockList.Clear();
		}

		// Retries random indices with no cap until one lands on an unblocked flag, so it relies on
		// the reset above.
		while (Final4.Count == 0) {
			
			RandomFlagSelector = Random.Range(0, Flags.Count);
			
			if (FlagBlockList.Contains(Flags[RandomFlagSelector]) == false) {
				
				Final4.Add(Flags[RandomFlagSelector]);
				
			}
			
		}
		
		// Only repeats within Final4 are rejected, so blocked flags can be distractors; Flags
		// needs at least four distinct entries for this loop to finish.
		while (Final4.Count < 4) {

			RandomFlagSelector = Random.Range(0, Flags.Count);
			
			if (Final4.Contains(Flags[RandomFlagSelector]) == false) {
				
				Final4.Add(Flags[RandomFlagSelector]);
				
			}

		}

		// Copies the target's texture onto FlagPos's own material. The source is read through
		// sharedMaterial, so no material instance is created on the flag.
		FlagPos.GetComponent<MeshRenderer> ().material.mainTexture = Final4 [0].GetComponent<MeshRenderer> ().sharedMaterial.mainTexture;

		thisFlagAudio = Final4 [0].transform.FindChild ("Audio");

		// The integer Random.Range excludes its upper bound, so this draws 0 to 3, and
		// CorrectAnswerPos becomes that value plus one.
		RandomFlagPosSelector = Random.Range (0, 4);
		
		// The target goes into the chosen slot and the distractors fill the other three in
		// ascending slot order. For example, a draw of 2 puts Final4[0] in slot 3, Final4[1] in
		// slot 1, Final4[2] in slot 2 and Final4[3] in slot 4.
		if (RandomFlagPosSelector == 0) {

			CorrectAnswerPos = 1;
			thisCorrectText = CorrectText1;

			// Each flag object needs children named Chinese, English and Phonetic, each carrying a
			// Text component.
			AnswerPos1_Chinese.text = Final4[0].transform.FindChild("Chinese").GetComponent<Text>().text;
			AnswerPos1_English.text = Final4[0].transform.FindChild("English").GetComponent<Text>().text;
			AnswerPos1_Phonetic.text = Final4[0].transform.FindChild("Phonetic").GetComponent<Text>().text;

			AnswerPos2_Chinese.text = Final4[1].transform.FindChild("Chinese").GetComponent<Text>().text;
			AnswerPos2_English.text = Final4[1].transform.FindChild("English").GetComponent<Text>().text;
			AnswerPos2_Phonetic.text = Final4[1].transform.FindChild("Phonetic").GetComponent<Text>().text;
			
			AnswerPos3_Chinese.text = Final4[2].transform.FindChild("Chinese").GetComponent<Text>().text;
			AnswerPos3_English.text = Final4[2].transform.FindChild("English").GetComponent<Text>().text;
			AnswerPos3_Phonetic.text = Final4[2].transform.FindChild("Phonetic").GetComponent<Text>().text;
			
			AnswerPos4_Chinese.text = Final4[3].transform.FindChild("Chinese").GetComponent<Text>().text;
			AnswerPos4_English.text = Final4[3].transform.FindChild("English").GetComponent<Text>().text;
			AnswerPos4_Phonetic.text = Final4[3].transform.FindChild("Phonetic").GetComponent<Text>().text;
			
		} else if (RandomFlagPosSelector == 1) {

			CorrectAnswerPos = 2;
			thisCorrectText = CorrectText2;

			AnswerPos2_Chinese.text = Final4[0].transform.FindChild("Chinese").GetComponent<Text>().text;
			AnswerPos2_English.text = Final4[0].transform.FindChild("English").GetComponent<Text>().text;
			AnswerPos2_Phonetic.text = Final4[0].transform.FindChild("Phonetic").GetComponent<Text>().text;

			AnswerPos1_Chinese.text = Final4[1].transform.FindChild("Chinese").GetComponent<Text>().text;
			AnswerPos1_English.text = Final4[1].transform.FindChild("English").GetComponent<Text>().text;
			AnswerPos1_Phonetic.text = Final4[1].transform.FindChild("Phonetic").GetComponent<Text>().text;
			
			AnswerPos3_Chinese.text = Final4[2].transform.FindChild("Chinese").GetComponent<Text>().text;
			AnswerPos3_English.text = Final4[2].transform.FindChild("English").GetComponent<Text>().text;
			AnswerPos3_Phonetic.text = Final4[2].transform.FindChild("Phonetic").GetComponent<Text>().text;
			
			AnswerPos4_Chinese.text = Final4[3].transform.FindChild("Chinese").GetComponent<Text>().text;
			AnswerPos4_English.text = Final4[3].transform.FindChild("English").GetComponent<Text>().text;
			AnswerPos4_Phonetic.text = Final4[3].transform.FindChild("Phonetic").GetComponent<Text>().text;

		} else if (RandomFlagPosSelector == 2) {

			CorrectAnswerPos = 3;
			thisCorrectText = CorrectText3;


			AnswerPos3_Chinese.text = Final4[0].transform.FindChild("Chinese").GetComponent<Text>().text;
			AnswerPos3_English.text = Final4[0].transform.FindChild("English").GetComponent<Text>().text;
			AnswerPos3_Phonetic.text = Final4[0].transform.FindChild("Phonetic").GetComponent<Text>().text;

			AnswerPos1_Chinese.text = Final4[1].transform.FindChild("Chinese").GetComponent<Text>().text;
			AnswerPos1_English.text = Final4[1].transform.FindChild("English").GetComponent<Text>().text;
			AnswerPos1_Phonetic.text = Final4[1].transform.FindChild("Phonetic").GetComponent<Text>().text;
			
			AnswerPos2_Chinese.text = Final4[2].transform.FindChild("Chinese").GetComponent<Text>().text;
			AnswerPos2_English.text = Final4[2].transform.FindChild("English").GetComponent<Text>().text;
			AnswerPos2_Phonetic.text = Final4[2].transform.FindChild("Phonetic").GetComponent<Text>().text;
			
			AnswerPos4_Chinese.text = Final4[3].transform.FindChild("Chinese").GetComponent<Text>().text;
			AnswerPos4_English.text = Final4[3].transform.FindChild("English").GetComponent<Text>().text;
			AnswerPos4_Phonetic.text = Final4[3].transform.FindChild("Phonetic").GetComponent<Text>().text;

		} else if (RandomFlagPosSelector == 3) {

			CorrectAnswerPos = 4;
			thisCorrectText = CorrectText4;

			AnswerPos4_Chinese.text = Final4[0].transform.FindChild("Chinese").GetComponent<Text>().text;
			AnswerPos4_English.text = Final4[0].transform.FindChild("English").GetComponent<Text>().text;
			AnswerPos4_Phonetic.text = Final4[0].transform.FindChild("Phonetic").GetComponent<Text>().text;

			AnswerPos1_Chinese.text = Final4[1].transform.FindChild("Chinese").GetComponent<Text>().text;
			AnswerPos1_English.text = Final4[1].transform.FindChild("English").GetComponent<Text>().text;
			AnswerPos1_Phonetic.text = Final4[1].transform.FindChild("Phonetic").GetComponent<Text>().text;
			
			AnswerPos2_Chinese.text = Final4[2].transform.FindChild("Chinese").GetComponent<Text>().text;
			AnswerPos2_English.text = Final4[2].transform.FindChild("English").GetComponent<Text>().text;
			AnswerPos2_Phonetic.text = Final4[2].transform.FindChild("Phonetic").GetComponent<Text>().text;
			
			AnswerPos3_Chinese.text = Final4[3].transform.FindChild("Chinese").GetComponent<Text>().text;
			AnswerPos3_English.text = Final4[3].transform.FindChild("English").GetComponent<Text>().text;
			AnswerPos3_Phonetic.text = Final4[3].transform.FindChild("Phonetic").GetComponent<Text>().text;

		}
		
		//FADE TO ANSWER BACK
		Invoke ("TextFadeBack", 1f);

		//ANSWER POS FLAG SCALE IN
		iTween.ScaleTo (FlagPos, iTween.Hash ("x", 325, "y", 312, "time", 1, "easetype", iTween.EaseType.linear));
		
		//ANSWER POS FLAG FADE IN
		iTween.FadeTo (FlagPos, iTween.Hash ("a", 1, "time", 1, "easetype", iTween.EaseType.linear));

		// Answering reopens 0.1 s after the 1 s scale-in and fade-in end, so presses during the
		// entrance are ignored.
		Invoke ("AllowAnswer", 1.1f);

		//EXP
		thisExp = Instantiate(EXP_FlagEntrance, new Vector3(1.86f, 1.47f, 0), Quaternion.identity);
		// The entrance effect spawns at a fixed world position and is removed after 3 s.
		Destroy (thisExp, 3f);

	}

	/// <summary>
	/// Brings all twelve answer texts back to full alpha over 0.25 s, after the new round's words
	/// have been written.
	/// </summary>
	void TextFadeBack () {

		AnswerPos1_Chinese.CrossFadeAlpha (1, 0.25f, false);
		AnswerPos1_English.CrossFadeAlpha (1, 0.25f, false);
		AnswerPos1_Phonetic.CrossFadeAlpha (1, 0.25f, false);
		AnswerPos2_Chinese.CrossFadeAlpha (1, 0.25f, false);
		AnswerPos2_English.CrossFadeAlpha (1, 0.25f, false);
		AnswerPos2_Phonetic.CrossFadeAlpha (1, 0.25f, false);
		AnswerPos3_Chinese.CrossFadeAlpha (1, 0.25f, false);
		AnswerPos3_English.CrossFadeAlpha (1, 0.25f, false);
		AnswerPos3_Phonetic.CrossFadeAlpha (1, 0.25f, false);
		AnswerPos4_Chinese.CrossFadeAlpha (1, 0.25f, false);
		AnswerPos4_English.CrossFadeAlpha (1, 0.25f, false);
		AnswerPos4_Phonetic.CrossFadeAlpha (1, 0.25f, false);

	}

	/// <summary>
	/// Closes a round: the flag's audio plays while FlagPos shrinks and fades to zero over 1 s.
	/// </summary>
	void RemoveFlag () {

		//AUDIO
		// The clone made here is the one destroyed after 3 s.
		GameObject thisAudio = Instantiate (thisFlagAudio ).gameObject;
		Destroy (thisAudio, 3f);

		iTween.ScaleTo (FlagPos, iTween.Hash ("x", 0, "y", 0, "time", 1, "easetype", iTween.EaseType.linear)); //Answer
		iTween.FadeTo (FlagPos, iTween.Hash ("a", 0, "time", 1, "easetype", iTween.EaseType.linear));
			
		// The next round starts when the 1 s shrink ends. The texts fade out from 0.5 s to 1 s, so
		// they are invisible when AnswerSetup overwrites them.
		Invoke ("AnswerSetup", 1f);

		Invoke ("TextFadeOut", 0.5f);


	}

	/// <summary>
	/// Fades all twelve answer texts to zero over 0.5 s.
	/// </summary>
	void TextFadeOut () {
		
		AnswerPos1_Chinese.CrossFadeAlpha (0, 0.5f, false);
		AnswerPos1_English.CrossFadeAlpha (0, 0.5f, false);
		AnswerPos1_Phonetic.CrossFadeAlpha (0, 0.5f, false);
		AnswerPos2_Chinese.CrossFadeAlpha (0, 0.5f, false);
		AnswerPos2_English.CrossFadeAlpha (0, 0.5f, false);
		AnswerPos2_Phonetic.CrossFadeAlpha (0, 0.5f, false);
		AnswerPos3_Chinese.CrossFadeAlpha (0, 0.5f, false);
		AnswerPos3_English.CrossFadeAlpha (0, 0.5f, false);
		AnswerPos3_Phonetic.CrossFadeAlpha (0, 0.5f, false);
		AnswerPos4_Chinese.CrossFadeAlpha (0, 0.5f, false);
		AnswerPos4_English.CrossFadeAlpha (0, 0.5f, false);
		AnswerPos4_Phonetic.CrossFadeAlpha (0, 0.5f, false);
		
	}

	/// <summary>
	/// Puts the four English texts' material colour back to white after the green or red highlight.
	/// </summary>
	void ChangeIncorrectTextColorBack () {

		AnswerPos1_English.GetComponent<Text>().material.color = Color.white;
		AnswerPos2_English.GetComponent<Text>().material.color = Color.white;
		AnswerPos3_English.GetComponent<Text>().material.color = Color.white;
		AnswerPos4_English.GetComponent<Text>().material.color = Color.white;

	}

	/// <summary>
	/// Reopens input for the new round and discards any leftover answer flag.
	/// </summary>
	void AllowAnswer () {

		CanAnswer = true;
		UserHasAnswered = false;

	}

}
