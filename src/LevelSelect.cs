/*
 * A press saves whichLevel under "CurrentLevel", the key the level menu reads. It then plays the
 * press sound and loads LoadWhichScreen after half a second.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class LevelSelect : MonoBehaviour {
	public int whichLevel;
	public static int CurrentLevel;
	public string LoadWhichScreen;
	public GameObject Audio_Press;

	public void ButtonPressed()
	{
		PlayerPrefs.SetInt("CurrentLevel", whichLevel);
		Instantiate(Audio_Press);
		Invoke ("Load", 0.5f);
		PlayerPrefs.GetInt("CurrentLevel");
	}
	void Load(){SceneManager.LoadScene(LoadWhichScreen);}
}
