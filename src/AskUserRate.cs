using UnityEngine;

public class AskUserRate : MonoBehaviour {

	// Use this for initialization
	void Start () {

		// GetInt returns 0 when RateCount has never been saved.
		if (PlayerPrefs.GetInt ("RateCount") == 5) {

		}
	
	}
	
}
