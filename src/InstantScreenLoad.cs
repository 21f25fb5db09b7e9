/*
 * A button press spawns the press sound, then loads the scene named by LoadWhichScreen half a
 * second later.
 */
using UnityEngine;

public class InstantScreenLoad : MonoBehaviour {

	public string LoadWhichScreen;
	public GameObject Audio_Press;

	public void ButtonPressed(){
		
		Instantiate(Audio_Press);
		Invoke ("LoadScreen", 0.5F); 

	}

	public void LoadScreen(){Application.LoadLevel (LoadWhichScreen);}

}
