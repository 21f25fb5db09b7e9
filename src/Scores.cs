/*
 * Runs the end-of-level sequence and keeps the best rank per level. Start fades out all four
 * current-rank badges and fades in the one matching the rank saved under ScoreVariable. Update
 * watches the shared Timer.thisTimer and the bar's Absolute value, and when either runs out it
 * ends play once, captures the bar value and starts EndOfLevel. EndOfLevel maps that value to a
 * rank from 0 to 3, saves it if higher than the stored one, and schedules the rank sound, effect
 * and menu buttons with Invoke delays.
 */
using UnityEngine;
using UnityEngine.UI;

public class Scores : MonoBehaviour {

    public Text ScoreText;
    /// <summary>
    /// Static, so the values persist across scenes; ScreenLoad and MenuReturn reset both to 0
    /// before loading.
    /// </summary>
    public static int AnswerCount = 0;
    public static int CorrectAnswers = 0;
    /// <summary>
    /// Guards Update so the end sequence starts only once per scene.
    /// </summary>
    bool LevelEndSeqActivated = false;
    public Image screenFade;
    
    public GameObject Gold;
    public GameObject Silver;
    public GameObject Bronze;
    public GameObject LevelIdentText;
    public GameObject FinalScore;
    public GameObject RatingText;
    public GameObject FailText;

    public GameObject Audio_Gold;
    public GameObject Audio_Silver;
    public GameObject Audio_Bronze;
    public GameObject Audio_Fail;
    GameObject thisAudio;
    public GameObject Audio_LevelOver;
    bool LevelEndedAudioComplete = false;
    public GameObject Audio_MenuButtonAppear;

    public GameObject Audio_FailedTheLevel;

    public GameObject GO_MenuButton;
    public GameObject GO_ReplayButton;
    public GameObject GO_FreePlayButton;
    public Button Button_Menu;
    public Button Button_Replay;
    public Button Button_Freeplay;

    public string ScoreVariable;

    /// <summary>
    /// Rank chosen in EndOfLevel: 0 fail, 1 bronze, 2 silver, 3 gold.
    /// </summary>
    int thisScore;

    

    public GameObject CurrentRank_Gold;
    public GameObject CurrentRank_Silver;
    public GameObject CurrentRank_Bronze;
    public GameObject CurrentRank_NoRank;

    public GameObject Text_NewLevel;

    public GameObject EXP_Gold;
    public GameObject EXP_Silver;
    public GameObject EXP_Bronze;
    GameObject thisRankExp;
    
    public ProgressBarController thisPB;


    /// <summary>
    /// Bar value captured at the moment the level ended; EndOfLevel ranks by it.
    /// </summary>
    private float finalScore;
    public GameObject RankText;


    void Start () 
    {
       	// Zero-time fades hide every badge first, so only the saved rank fades in.
       	iTween.FadeTo(CurrentRank_Gold, iTween.Hash("a", 0, "time", 0));
        iTween.FadeTo(CurrentRank_Silver, iTween.Hash("a", 0, "time", 0));
        iTween.FadeTo(CurrentRank_Bronze, iTween.Hash("a", 0, "time", 0));
        iTween.FadeTo(CurrentRank_NoRank, iTween.Hash("a", 0, "time", 0));

        // GetInt returns 0 for an unsaved key, so a level never played shows the no-rank badge;
        // each fade-in takes 4 s.
        if (PlayerPrefs.GetInt (ScoreVariable) == 3) {
            iTween.FadeTo (CurrentRank_Gold, iTween.Hash ("a", 1, "time", 4)); //level already gotten a gold rank
        } else if (PlayerPrefs.GetInt (ScoreVariable) == 2) {
            iTween.FadeTo (CurrentRank_Silver, iTween.Hash ("a", 1, "time", 4)); //level already gotten a silver rank
        } else if (PlayerPrefs.GetInt (ScoreVariable) == 1) {
            iTween.FadeTo (CurrentRank_Bronze, iTween.Hash ("a", 1, "time", 4)); //level already gotten a bronze rank
        } else if (PlayerPrefs.GetInt(ScoreVariable) == 0) {
            iTween.FadeTo (CurrentRank_NoRank, iTween.Hash ("a", 1, "time", 4));
        }

	}
	

	void Update () {

	
		// && binds tighter than ||, so this reads (time up and not started) or (bar empty and not
		// started); the flag stops it re-firing while both conditions stay true.
		if (Timer.thisTimer <=0f && !LevelEndSeqActivated || thisPB.Absolute ==0 && !LevelEndSeqActivated){
			// Clearing levelInPlay stops Timer from counting down further.
			NewGameManager.levelInPlay = false;
			// Invoke does not call EndOfLevel synchronously, so finalScore, assigned a few lines
			// below, is already set when EndOfLevel reads it.
			Invoke ("EndOfLevel", 0f);
			LevelEndSeqActivated = true;


			finalScore = thisPB.Absolute;


			if (!LevelEndedAudioComplete){
				LevelEndedAudioComplete = true;
			

				// A time-out with bar value left plays the level-over sound, and an empty bar
				// plays the failure sound.
				if (finalScore > 0f){
					Instantiate (Audio_LevelOver);
				} else if (finalScore ==0){
					Instantiate (Audio_FailedTheLevel);
				}

			}

		}

	}

	/// <summary>
	/// Every delay below counts from this call, which runs alongside the 1 s screen fade.
	/// </summary>
	void EndOfLevel(){
		iTween.MoveBy(LevelIdentText, iTween.Hash("y", -8.11f, "time", 0.5f, "easetype", iTween.EaseType.linear, "delay", 1f));

		iTween.MoveBy(RankText, iTween.Hash("x", 16f, "time", 0.5f, "easetype", iTween.EaseType.linear, "delay", 2f));


		screenFade.CrossFadeAlpha(0.9f, 1f, false);


		// Rank bands: (0, 0.5] bronze, (0.5, 0.8) silver, 0.8 and above gold, exactly 0 fail; for
		// example 0.65 gives silver and thisScore 2.
		if (finalScore <= 0.5f && finalScore > 0f ){
			iTween.ScaleTo(Bronze, iTween.Hash("x", 0.4f, "y", 0.4f, "time", 1f, "easetype", iTween.EaseType.linear, "delay", 2.5f));
            iTween.RotateBy (Bronze, iTween.Hash ("y", 3, "time", 2f, "easetype", iTween.EaseType.easeOutCirc, "delay", 2.5f)); 

			thisAudio = Audio_Bronze;
			thisScore = 1;

			thisRankExp = EXP_Bronze;
			Invoke ("RankExp", 2.5f);

            // Only improvements are saved, so a bronze after an earlier gold leaves 3 stored.
            if (thisScore > PlayerPrefs.GetInt (ScoreVariable)){
				PlayerPrefs.SetInt (ScoreVariable, thisScore);
			}


		} else if (finalScore > 0.5f && finalScore < 0.8f) {
            iTween.ScaleTo(Silver, iTween.Hash("x", 0.4f, "y", 0.4f, "time", 1f, "easetype", iTween.EaseType.linear, "delay", 2.5f));
			iTween.RotateBy (Silver, iTween.Hash ("y", 3, "time", 2f, "easetype", iTween.EaseType.easeOutCirc, "delay", 2.5f)); 

			thisAudio = Audio_Silver;
			thisScore = 2;

			thisRankExp = EXP_Silver;
			Invoke ("RankExp", 2.5f);

			if (thisScore > PlayerPrefs.GetInt (ScoreVariable)){
				PlayerPrefs.SetInt (ScoreVariable, thisScore);
			} 
		} else if (finalScore >= 0.8f) {
            iTween.ScaleTo(Gold, iTween.Hash("x", 0.4f, "y", 0.4f, "time", 1f, "easetype", iTween.EaseType.linear, "delay", 2.5f));
	    	iTween.RotateBy (Gold, iTween.Hash ("y", 3, "time", 2f, "easetype", iTween.EaseType.easeOutCirc, "delay", 2.5f));
            
			thisAudio = Audio_Gold;
			thisScore = 3;

			thisRankExp = EXP_Gold;
			Invoke ("RankExp", 2.5f);

			// A rank of 3 is what LevelOpenStatus checks to unlock the next level, so a first gold
			// also shows the new-level text.
			if (thisScore > PlayerPrefs.GetInt (ScoreVariable)){
				PlayerPrefs.SetInt (ScoreVariable, thisScore);


				//new level text
                iTween.ScaleTo(Text_NewLevel, iTween.Hash("x", 0.032f, "y", 0.049f, "time", 0.5f, "easetype", iTween.EaseType.linear, "delay", 2.5f));
			}
		} else if (finalScore == 0f) {
            iTween.ScaleTo(FailText, iTween.Hash("x", 0.075f, "y", 0.085f, "time", 1f, "easetype", iTween.EaseType.linear, "delay", 2.5f));

			thisAudio = Audio_Fail;
			thisScore = 0;
		}

		// Rank animations and effect start at 2.5 s, the rank sound at 3 s and the buttons at 5 s;
		// the fail branch sets no effect, so RankExp is not invoked for it.
		Invoke ("PlayAudio", 3f);
		Invoke ("ShowMenuButton", 5f);
	}

	void PlayAudio(){
		Instantiate (thisAudio);
	}


	/// <summary>
	/// Scales the three end-of-level buttons into view together and plays their sound.
	/// </summary>
	void ShowMenuButton(){
		Instantiate (Audio_MenuButtonAppear);
        iTween.ScaleTo(GO_FreePlayButton, iTween.Hash("x", 3.3f, "y", 6.4f, "time", 0.5f, "easetype", iTween.EaseType.linear));
        iTween.ScaleTo(GO_MenuButton, iTween.Hash("x", 3.3f, "y", 6.4f, "time", 0.5f, "easetype", iTween.EaseType.linear));
        iTween.ScaleTo(GO_ReplayButton, iTween.Hash("x", 3.3f, "y", 6.4f, "time", 0.5f, "easetype", iTween.EaseType.linear));

	}

	/// <summary>
	/// The rank effect always spawns at the Silver object's position, whichever rank was earned.
	/// </summary>
	void RankExp(){
		Instantiate (thisRankExp, Silver.transform.position, Quaternion.identity);
	}

}
