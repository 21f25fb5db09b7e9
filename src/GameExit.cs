/*
 * Quits the application on press, then spawns the press sound.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameExit : MonoBehaviour {


	public GameObject Audio_Press;

	public void ButtonPressed(){
		Application.Quit ();

		Instantiate (Audio_Press);
	}

}
