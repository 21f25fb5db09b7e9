/*
 * Drives a level menu from the saved int "CurrentLevel", 1 to 6. Start shows that level's label in
 * a fixed color. LoadMainGame loads the matching story scene, and LoadFreePlay loads the matching
 * free-play scene, each after spawning the press sound. Labels, story scenes and free-play scenes
 * sit in three parallel sets of six fields, so a new level needs a field in each set and a branch
 * in all three methods. A value outside 1 to 6, including an unset key read as 0, leaves the label
 * as it is and loads nothing.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GS_LevelNav : MonoBehaviour {

	public Text Text_LevelDisplay;
	public string Level1, Level2, Level3, Level4, Level5, Level6;

	public string Level1String, Level2String, Level3String, Level4String, Level5String, Level6String; // Scene Names
	public string FS_Level1String, FS_Level2String, FS_Level3String, FS_Level4String, FS_Level5String, FS_Level6String; 

	public GameObject Audio_Press;

	void Start () {

	// Each branch rereads the key separately; as the value can equal only one number, at most one
	// branch runs.
	if (PlayerPrefs.GetInt ("CurrentLevel") == 1) {

			Text_LevelDisplay.color = Color.blue;
			Text_LevelDisplay.text = Level1;

		}

		if (PlayerPrefs.GetInt ("CurrentLevel") == 2) {

			Text_LevelDisplay.color = Color.green;
			Text_LevelDisplay.text = Level2;

		}

		if (PlayerPrefs.GetInt ("CurrentLevel") == 3) {

			Text_LevelDisplay.color = Color.red;
			Text_LevelDisplay.text = Level3;
			
		}

		if (PlayerPrefs.GetInt ("CurrentLevel") == 4) {

			Text_LevelDisplay.color = Color.yellow;
			Text_LevelDisplay.text = Level4;
			
		}

		if (PlayerPrefs.GetInt ("CurrentLevel") == 5) {

			Text_LevelDisplay.color = Color.magenta;
			Text_LevelDisplay.text = Level5;
			
		}

		if (PlayerPrefs.GetInt ("CurrentLevel") == 6) {
			
			Text_LevelDisplay.color = Color.black;
			Text_LevelDisplay.text = Level6;
			
		}

	}
	


	//STORY MODE
	public void LoadMainGame(){

		Instantiate(Audio_Press);

		if (PlayerPrefs.GetInt ("CurrentLevel") == 1) {
			// The scene loads in the same call that spawns the sound, with no delay like the
			// half-second wait in the other menus.
			SceneManager.LoadScene(Level1String); // Scene names
		}

		if (PlayerPrefs.GetInt ("CurrentLevel") == 2) {
			SceneManager.LoadScene(Level2String); // Scene names
		}

		if (PlayerPrefs.GetInt ("CurrentLevel") == 3) {
			SceneManager.LoadScene(Level3String); // Scene names
		}
		
		if (PlayerPrefs.GetInt ("CurrentLevel") == 4) {
			SceneManager.LoadScene(Level4String); // Scene names
		}

		if (PlayerPrefs.GetInt ("CurrentLevel") == 5) {
			SceneManager.LoadScene(Level5String); // Scene names
		}

		if (PlayerPrefs.GetInt ("CurrentLevel") == 6) {
			SceneManager.LoadScene(Level6String); // Scene names
		}

	}

//FREE PLAY
	public void LoadFreePlay(){
		
		Instantiate(Audio_Press);

		if (PlayerPrefs.GetInt ("CurrentLevel") == 1) {

			SceneManager.LoadScene(FS_Level1String);

		}

		if (PlayerPrefs.GetInt ("CurrentLevel") == 2) {
			
			SceneManager.LoadScene(FS_Level2String);
		
		}

		if (PlayerPrefs.GetInt ("CurrentLevel") == 3) {
			
			SceneManager.LoadScene(FS_Level3String);
			
		}
		
		if (PlayerPrefs.GetInt ("CurrentLevel") == 4) {
			
			SceneManager.LoadScene(FS_Level4String);
			
		}

		if (PlayerPrefs.GetInt ("CurrentLevel") == 5) {
			
			SceneManager.LoadScene(FS_Level5String);
			
		}

		if (PlayerPrefs.GetInt ("CurrentLevel") == 6) {
			
			SceneManager.LoadScene(FS_Level6String);
			
		}

	}
		

	// Update is called once per frame
	void Update () {
		PlayerPrefs.GetInt ("CurrentLevel");
	}
}
