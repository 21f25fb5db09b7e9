/*
 * Shows a level's accuracy as an image fill and a percentage label, recomputed every frame from
 * the correct and attempt counts stored in PlayerPrefs under Inspector-set keys.
 */
using UnityEngine;
using UnityEngine.UI;

public class Accuracy : MonoBehaviour {

    public Image thisImage;
    public Text AccText;
    private float TotalAttempts, TotalCorrect, CurrentAccuracy;
    public string FP_Acc_LevelNameCorrect, FP_Acc_LevelNameAtt;
    // Use this for initialization
    void Start() {
        thisImage.fillAmount = 1.00f;
    }

    // Update is called once per frame
    void Update() {
        // With no attempts saved, the division is skipped and a full 100% is shown.
        if (PlayerPrefs.GetFloat(FP_Acc_LevelNameAtt) > 0) {
            CurrentAccuracy = PlayerPrefs.GetFloat(FP_Acc_LevelNameCorrect) / PlayerPrefs.GetFloat(FP_Acc_LevelNameAtt);
            thisImage.fillAmount = CurrentAccuracy;
            // For example, 7 correct of 9 attempts gives 0.777…, which displays as 78%.
            AccText.text = Mathf.RoundToInt(CurrentAccuracy * 100) + "%";
        } else {
            thisImage.fillAmount = 1.00f;
            AccText.text = "100%";
        }
    }
}
