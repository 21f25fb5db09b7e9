/*
 * Loads the scene named by LoadWhichScreen immediately on press.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class InstantSceenLoad : MonoBehaviour {

	public string LoadWhichScreen;

	public void ButtonPressed(){
		SceneManager.LoadScene (LoadWhichScreen);
	}
}
