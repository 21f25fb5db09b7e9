using UnityEngine;

public class ResetPrefs : MonoBehaviour {

	/// <summary>
	/// Deletes every saved key, so all ranks read 0 and only levels marked "Open" stay unlocked.
	/// </summary>
	public void PrefReset(){
		PlayerPrefs.DeleteAll();
	}
}
