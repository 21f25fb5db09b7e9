/*
 * Toggles the visibility of four Chinese and four phonetic text objects from two sliders, which
 * act as switches: a value of 1 hides the group and a value of 0 shows it.
 */
using UnityEngine;
using UnityEngine.UI;

public class FP_Options : MonoBehaviour {

	public GameObject ChineseText1;
	public GameObject ChineseText2;
	public GameObject ChineseText3;
	public GameObject ChineseText4;

	public GameObject PhoneticText1;
	public GameObject PhoneticText2;
	public GameObject PhoneticText3;
	public GameObject PhoneticText4;

	public Slider Silder_Chinese;
	public Slider Slider_Phonetic;

	// Use this for initialization
	void Start () {
		// Both sliders start at 0, the position that matches the texts being shown.
		Silder_Chinese.value = 0f;
		Slider_Phonetic.value = 0f;
	}

	public void ChinesePress () {

		// Values strictly between 0 and 1 match neither branch and leave the texts as they are.
		if (Silder_Chinese.value == 1f) {

			ChineseText1.SetActive (false);
			ChineseText2.SetActive (false);
			ChineseText3.SetActive (false);
			ChineseText4.SetActive (false);

		}

		if (Silder_Chinese.value == 0f) {
			
			ChineseText1.SetActive (true);
			ChineseText2.SetActive (true);
			ChineseText3.SetActive (true);
			ChineseText4.SetActive (true);
			
		}

	}

	public void PhoneticPress () {

		if (Slider_Phonetic.value == 1f) {
			
			PhoneticText1.SetActive (false);
			PhoneticText2.SetActive (false);
			PhoneticText3.SetActive (false);
			PhoneticText4.SetActive (false);
			
		}
		
		if (Slider_Phonetic.value == 0f) {
			
			PhoneticText1.SetActive (true);
			PhoneticText2.SetActive (true);
			PhoneticText3.SetActive (true);
			PhoneticText4.SetActive (true);
			
		}

	}
}
