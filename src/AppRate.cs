/*
 * Rate sends the player to an app store listing, picking one of two links by isChinese, and spawns
 * the press sound prefab.
 */
using UnityEngine;
using UnityEngine.UI;

public class AppRate : MonoBehaviour {

	public GameObject Audio_Press;

	public bool isChinese;

	public void Rate(){


		if (isChinese == false) {

			Instantiate (Audio_Press);
			Application.OpenURL ("market://details?id=com.GarteLin.FlagzNew");

		}

		if (isChinese == true) {
			Application.OpenURL ("http://www.wandoujia.com/apps/com.GarteLin.FlagzNew");
			Instantiate (Audio_Press);
		}
	}
}
