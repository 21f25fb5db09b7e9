/*
 * Shows a flag that fades in and out at random intervals, and a medal for the level's stored
 * score. Start reads PlayerPrefs scores: the flag runs only if the parent level scored 3 or this
 * is a first level. In that case ShowFlag is scheduled, which sets Go so Update starts its timer.
 * Showflag is a one-shot flag that Update clears as soon as it acts on it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class FlagSelection : MonoBehaviour {

    public GameObject ThisFlag;
    public GameObject flag1;
    public GameObject flag2;
    public GameObject flag3;
    public GameObject flag4;
    public GameObject flag5;
    GameObject ChooseFlag;
    public float StartDelay;
    bool Showflag;
    int RandomFlagSelector;
    float Timer;
    float NextFlagTimer;
    bool Go;
    public string ParentLevel;
    int ParentLevelScore;
    public string ThisLevelVar;

    public GameObject Medal_Gold;
    public GameObject Medal_Silver;
    public GameObject Medal_Bronze;

    void Start()
    {
        ParentLevelScore = PlayerPrefs.GetInt(ParentLevel);
        iTween.FadeTo(ThisFlag, iTween.Hash("a", 0, "time", 0, "easetype", iTween.EaseType.linear));
        // Int Random.Range excludes its maximum, so the first delay is 1 or 2 seconds.
        if(ParentLevelScore == 3 || ThisLevelVar == "Level1" || ThisLevelVar == "CH_Level1")
        {
            NextFlagTimer = Random.Range(1, 3);
            Invoke("ShowFlag", NextFlagTimer);
            iTween.RotateTo(ThisFlag, iTween.Hash("z", 180, "time", 0));
        }
        // Only one medal is enlarged; any score other than 1 to 3 leaves all three at their scene
        // scale.
        if(PlayerPrefs.GetInt(ThisLevelVar) == 3)
        {
            iTween.ScaleTo(Medal_Gold, iTween.Hash("x", .006f, "y", .006f, "time", 0));
        }
        else if (PlayerPrefs.GetInt(ThisLevelVar) == 2)
        {
            iTween.ScaleTo(Medal_Silver, iTween.Hash("x", .006f, "y", .006f, "time", 0));
        }
        else if (PlayerPrefs.GetInt(ThisLevelVar) == 1)
        {
            iTween.ScaleTo(Medal_Bronze, iTween.Hash("x", .006f, "y", .006f, "time", 0));
        }
    }

	
	// Update is called once per frame
	void Update () {

        if (Go)
        {
            Timer += Time.deltaTime;
            // A new whole number from 11 to 19 is drawn every frame, and Timer is checked against
            // the current draw.
            NextFlagTimer = Random.Range(11, 20);

            if (Timer >= NextFlagTimer)
            {
                Timer = 0f;
                Showflag = true;
            }

            if (Showflag)
            {
                Showflag = false;
                // Gives 0 to 4, one value for each of the five flags.
                RandomFlagSelector = Random.Range(0, 5);
                if (RandomFlagSelector == 0)
                    ChooseFlag = flag1;
                else if (RandomFlagSelector == 1)
                    ChooseFlag = flag2;
                else if (RandomFlagSelector == 2)
                    ChooseFlag = flag3;
                else if (RandomFlagSelector == 3)
                    ChooseFlag = flag4;
                else if (RandomFlagSelector == 4)
                    ChooseFlag = flag5;

                // Writing through .material changes only this renderer's own copy, so the source
                // flags keep their textures.
                ThisFlag.GetComponent<MeshRenderer>().material.mainTexture = ChooseFlag.GetComponent<MeshRenderer>().sharedMaterial.mainTexture;

                iTween.FadeTo(ThisFlag, iTween.Hash("a", 1, "time", 2, "easetype", iTween.EaseType.linear));
                // The 2.1 s delay starts the fade-out just after the 2 s fade-in ends.
                iTween.FadeTo(ThisFlag, iTween.Hash("a", 0, "time", 5, "easetype", iTween.EaseType.linear, "delay" ,2.1f));
            }
        }
	}

    void ShowFlag()
    {
        Showflag = true;
        // Setting Showflag as well makes the first flag appear on the next frame, without waiting
        // for the timer.
        Go = true;
    }
}
