/*
 * A start press fades screenfader to full alpha over two seconds, plays the press sound, and loads
 * the title scene afterwards.
 */
using UnityEngine;

public class ScreenNav : MonoBehaviour {
	public GameObject screenfader;
	public GameObject Audio_PressButton;
	
	public void PressStart()
	{
		// Set 0.1 seconds longer than the two-second fade, so the screen is fully covered before
		// the scene changes.
		Invoke ("LoadLevel", 2.1f);
		iTween.FadeTo (screenfader, iTween.Hash ("a", 1, "time", 2, "easetype", iTween.EaseType.easeInOutSine));
		Instantiate(Audio_PressButton);
	}
	void LoadLevel()
	{
		Application.LoadLevel ("TitleScreen2");
	}
}
