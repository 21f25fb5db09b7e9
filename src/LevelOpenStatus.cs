/*
 * In Start, unlocks a level button only if the parent level's saved rank in PlayerPrefs is 3 or
 * ParentLevel is the literal "Open". Otherwise the button stays disabled and its text nearly
 * invisible.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelOpenStatus : MonoBehaviour {

	public string ParentLevel;
	int ParentLevelScore;
	public Button thisButton;
	public Text thisText;

	public GameObject thisLock;
	public GameObject playButton;
	public GameObject border;

	// Use this for initialization
	void Start () {

		ParentLevelScore = PlayerPrefs.GetInt (ParentLevel); //get parent level score


		// GetInt returns 0 for a missing key, so an unplayed parent keeps this level locked;
		// values above 3 match neither branch.
		if (ParentLevelScore < 3) {
			thisButton.interactable = false;
			thisText.CrossFadeAlpha (0.05f, 0f, false);
		} else if (ParentLevelScore ==3){
			thisButton.interactable = true;
			thisText.CrossFadeAlpha (1f, 0f, false);
			thisLock.SetActive (false);

			iTween.FadeTo (playButton, iTween.Hash ("a", 0.8f, "time", 0)); 
			iTween.FadeTo (border, iTween.Hash ("a", 0.8f, "time", 0)); 
		}


		// This check runs after the score check, so "Open" overrides the locked result it
		// produced.
		if (ParentLevel == "Open") {
			thisButton.interactable = true;
			thisText.CrossFadeAlpha (1f, 0f, false);
			thisLock.SetActive (false);

			iTween.FadeTo (playButton, iTween.Hash ("a", 0.75f, "time", 0)); 
		}
	}
	
}
