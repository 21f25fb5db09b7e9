using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// Same flow as GameScreenManager, but with 30 candidate flags and 25 slots, plus explosion and
/// afterburner effects on each entrance.
/// </summary>
public class NewGameManager : MonoBehaviour {

	//Gestisce tutta la schermata di gioco: animazioni bandiere, creazione risposte, feedback utente ecc...

	public GameObject Flag1;
	public GameObject Flag2;
	public GameObject Flag3;
	public GameObject Flag4;
	public GameObject Flag5;
	public GameObject Flag6;
	public GameObject Flag7;
	public GameObject Flag8;
	public GameObject Flag9;
	public GameObject Flag10;
	public GameObject Flag11;
	public GameObject Flag12;
	public GameObject Flag13;
	public GameObject Flag14;
	public GameObject Flag15;
	public GameObject Flag16;
	public GameObject Flag17;
	public GameObject Flag18;
	public GameObject Flag19;
	public GameObject Flag20;

	public GameObject Flag21;
	public GameObject Flag22;
	public GameObject Flag23;
	public GameObject Flag24;
	public GameObject Flag25;
	public GameObject Flag26;
	public GameObject Flag27;
	public GameObject Flag28;
	public GameObject Flag29;
	public GameObject Flag30;

	public List<GameObject> Flags = new List<GameObject>();
	public List<GameObject> Pos = new List<GameObject>();
	public List<GameObject> FlagsRandomSort = new List<GameObject>();

	public List<GameObject> Final4 = new List<GameObject>();

	public List<GameObject> BlockList = new List<GameObject>();
	public List<GameObject> CorrectBlockList = new List<GameObject>();

	public GameObject Pos1;
	public GameObject Pos2;
	public GameObject Pos3;
	public GameObject Pos4;
	public GameObject Pos5;
	public GameObject Pos6;
	public GameObject Pos7;
	public GameObject Pos8;
	public GameObject Pos9;
	public GameObject Pos10;
	public GameObject Pos11;
	public GameObject Pos12;
	public GameObject Pos13;
	public GameObject Pos14;
	public GameObject Pos15;
	public GameObject Pos16;
	public GameObject Pos17;
	public GameObject Pos18;
	public GameObject Pos19;
	public GameObject Pos20;
	public GameObject Pos21;
	public GameObject Pos22;
	public GameObject Pos23;
	public GameObject Pos24;
	public GameObject Pos25;

	public Text AnswerPos1;
	public Text AnswerPos2;
	public Text AnswerPos3;
	public Text AnswerPos4;
	private Text correctAnswerText;
	private Text wrongAnswerText1;
	private Text wrongAnswerText2;
	private Text wrongAnswerText3;
	

	private int RandomSelector;

	public static bool AnswerSetup;
	public static bool CanAnswer;
	public static bool levelInPlay = false;
	public static bool MoveFlags;
	public static int CorrectAnswerPos;
	private int CorrectTextInt;

	public Image FlagFadeCover;
	public GameObject Audio_LevelBegin;
	public Image Screenfader;

	public GameObject EXP_FlagEntrance;
	private GameObject thisExp;
	public GameObject FlagAfterBurner;
	private GameObject thisAfterBurner;

	void Start()
	{
		// Reset here because the static value outlives a scene reload, and PBManager drains only
		// while it is true.
		levelInPlay = false;
		Invoke ("LevelBegin", 2f);//Invia alle coroutine quando può iniziare il gioco

		//Aggiunge le 30 bandiere di gioco nella lista Flags
		Flags.Add (Flag1);
		Flags.Add (Flag2);
		Flags.Add (Flag3);
		Flags.Add (Flag4);
		Flags.Add (Flag5);
		Flags.Add (Flag6);
		Flags.Add (Flag7);
		Flags.Add (Flag8);
		Flags.Add (Flag9);
		Flags.Add (Flag10);
		Flags.Add (Flag11);
		Flags.Add (Flag12);
		Flags.Add (Flag13);
		Flags.Add (Flag14);
		Flags.Add (Flag15);
		Flags.Add (Flag16);
		Flags.Add (Flag17);
		Flags.Add (Flag18);
		Flags.Add (Flag19);
		Flags.Add (Flag20);
		Flags.Add (Flag21);
		Flags.Add (Flag22);
		Flags.Add (Flag23);
		Flags.Add (Flag24);
		Flags.Add (Flag25);
		Flags.Add (Flag26);
		Flags.Add (Flag27);
		Flags.Add (Flag28);
		Flags.Add (Flag29);
		Flags.Add (Flag30);

		//Aggiunge le 25 posizioni "di gioco" nella lista Pos
		Pos.Add (Pos1);
		Pos.Add (Pos2);
		Pos.Add (Pos3);
		Pos.Add (Pos4);
		Pos.Add (Pos5);
		Pos.Add (Pos6);
		Pos.Add (Pos7);
		Pos.Add (Pos8);
		Pos.Add (Pos9);
		Pos.Add (Pos10);
		Pos.Add (Pos11);
		Pos.Add (Pos12);
		Pos.Add (Pos13);
		Pos.Add (Pos14);
		Pos.Add (Pos15);
		Pos.Add (Pos16);
		Pos.Add (Pos17);
		Pos.Add (Pos18);
		Pos.Add (Pos19);
		Pos.Add (Pos20);
		Pos.Add (Pos21);
		Pos.Add (Pos22);
		Pos.Add (Pos23);
		Pos.Add (Pos24);
		Pos.Add (Pos25);

		//Ogni partita le bandiere saranno in un ordine diverso.
		//Dal gruppo bandiere iniziali prende 25 bandiere a caso
		while (FlagsRandomSort.Count < 25) {
			// Draws 25 distinct flags out of 30; Flags needs at least 25 distinct entries or this
			// loop never ends.
			RandomSelector = Random.Range(0, 30);

			if (!FlagsRandomSort.Contains (Flags [RandomSelector])) {
				FlagsRandomSort.Add (Flags [RandomSelector]);
			}
		}

		for (int i = 0; i < 25; i++) {
			// Writes through material, which gives this slot its own material copy, while reading
			// sharedMaterial so the source flag's material is not copied.
			Pos[i].GetComponent<MeshRenderer> ().material.mainTexture = FlagsRandomSort [i].GetComponent<MeshRenderer> ().sharedMaterial.mainTexture;
		}

		FlagFadeCover.CrossFadeAlpha (0.95f, 0f, false);

		Invoke ("LevelBeginAudio", 0.55f);
	}

	// Update is called once per frame
	void Update () 
	{

		//Non appena il livello inizia, gli fa impostare delle risposte salvate le bandiere e le posizioni loro assegnate
		if (AnswerSetup) {
			AnswerSetup = false;
			Invoke ("CreateAnswers", 0f);
		}

		if (MoveFlags) {
			MoveFlags = false;
			// Each answer, right, wrong or too slow, sets MoveFlags once, so it is counted here.
			Scores.AnswerCount++;
			Invoke ("FlagMove", 0f);
		}
	}


	void CreateAnswers()
	{
		//Mette la prima bandiera nella Final4
		Final4.Add (FlagsRandomSort [0]);

		//Prende la prima bandiera e prende il suo testo
		correctAnswerText = Final4[0].transform.FindChild("English").GetComponent<Text>();

		//Mette la prima bandiera nella lista "livelli già affrontati"
		BlockList.Add (FlagsRandomSort [0]);

		//Crea un numero da 0-3 per capire quale delle caselle delle risposte vera
		RandomSelector = Random.Range (0, 4);

		//Se il numero è 0 mette il testo della bandiera nella prima cassa delle risposte
		if(RandomSelector == 0) 
		{
			AnswerPos1.text = Final4[0].transform.FindChild("English").GetComponent<Text>().text;
			CorrectAnswerPos = 1;
		}

		//Ripeto con gli altri numeri
		else if(RandomSelector == 1)  
		{
			AnswerPos2.text = Final4[0].transform.FindChild("English").GetComponent<Text>().text;
			CorrectAnswerPos = 2;
		}

		else if(RandomSelector == 2)
		{
			AnswerPos3.text = Final4[0].transform.FindChild("English").GetComponent<Text>().text;
			CorrectAnswerPos = 3;
		}

		else if (RandomSelector == 3)
		{
			AnswerPos4.text = Final4[0].transform.FindChild("English").GetComponent<Text>().text;
			CorrectAnswerPos = 4;
		}

		//Mettra ancora nella final4 le altre 3 bandiere se non sono state affrontate prima o sono già state messe nella final4
		while (Final4.Count < 4) 
		{
			// At most 16 flags are blocked here, so 9 of the 25 stay eligible and the loop ends.
			RandomSelector = Random.Range (0, FlagsRandomSort.Count);

			if (!Final4.Contains (FlagsRandomSort [RandomSelector]) && !BlockList.Contains(FlagsRandomSort[RandomSelector])) 
			{
				Final4.Add (FlagsRandomSort [RandomSelector]);
			}
		}

		if (Final4.Count == 4) 
		{

			//Se pos1 è uguale al corretto allora mette gli altri 3 nelle altre caselle risposta:
			if(AnswerPos1.text == correctAnswerText.text)
			{
				AnswerPos2.text = Final4[1].transform.FindChild("English").GetComponent<Text>().text;
				AnswerPos3.text = Final4[2].transform.FindChild("English").GetComponent<Text>().text;
				AnswerPos4.text = Final4[3].transform.FindChild("English").GetComponent<Text>().text;
			}

			//Se pos2 è uguale al corretto allora mette gli altri 3 nelle altre caselle risposta:
			if(AnswerPos2.text == correctAnswerText.text)
			{
				AnswerPos1.text = Final4[1].transform.FindChild("English").GetComponent<Text>().text;
				AnswerPos3.text = Final4[2].transform.FindChild("English").GetComponent<Text>().text;
				AnswerPos4.text = Final4[3].transform.FindChild("English").GetComponent<Text>().text;

			}

			//Se pos3 è uguale al corretto allora mette gli altri 3 nelle altre caselle risposta:
			if(AnswerPos3.text == correctAnswerText.text)
			{
				AnswerPos1.text = Final4[1].transform.FindChild("English").GetComponent<Text>().text;
				AnswerPos2.text = Final4[2].transform.FindChild("English").GetComponent<Text>().text;
				AnswerPos4.text = Final4[3].transform.FindChild("English").GetComponent<Text>().text;
			}

			//Se pos4 è uguale al corretto allora mette gli altri 3 nelle altre caselle risposta:
			if(AnswerPos4.text == correctAnswerText.text)
			{
				AnswerPos1.text = Final4[1].transform.FindChild("English").GetComponent<Text>().text;
				AnswerPos2.text = Final4[2].transform.FindChild("English").GetComponent<Text>().text;
				AnswerPos3.text = Final4[3].transform.FindChild("English").GetComponent<Text>().text;
			}

			// Trimmed after the draw, so up to 16 recent flags are excluded during it.
			if (BlockList.Count > 15) 
			{
				BlockList.RemoveAt (0);
			}

			AnswerPos1.CrossFadeAlpha (1f, 0.5f, false);
			AnswerPos2.CrossFadeAlpha (1f, 0.5f, false);
			AnswerPos3.CrossFadeAlpha (1f, 0.5f, false);
			AnswerPos4.CrossFadeAlpha (1f, 0.5f, false);
			
			// Answers are enabled only once all four texts are in place.
			AnswerButton.canAnswer = true;
			
		}
	}

	//Gestisce i movimenti delle varie bandiere
	void FlagMove()
	{
		// Stops once 25 answers have been counted, matching the 25 slots.
		if (Scores.AnswerCount < 25) 
		{
			AnswerPos1.CrossFadeAlpha (0f, 0.5f, false);
			AnswerPos2.CrossFadeAlpha (0f, 0.5f, false);
			AnswerPos3.CrossFadeAlpha (0f, 0.5f, false);
			AnswerPos4.CrossFadeAlpha (0f, 0.5f, false);

			iTween.RotateBy (Pos [0], iTween.Hash ("x", 1, "time", 2f, "easetype", iTween.EaseType.easeOutCirc));
			iTween.ScaleTo (Pos [0], iTween.Hash ("x", 0, "y", 0, "time", 2f, "easetype", iTween.EaseType.easeOutCirc));

			iTween.MoveTo (Pos [1], iTween.Hash ("x", 1.55f, "y", 1.5f, "time", 1.25f, "easetype", iTween.EaseType.linear, "delay", 1f));
			iTween.ScaleTo (Pos [1], iTween.Hash ("x", 6, "y", 3.3f, "time", 1f, "easetype", iTween.EaseType.easeOutSine, "delay", 1.75f));

			// The entrance burst fires at 2.5 s, after the new front flag finishes scaling at 2.75
			// s minus its ease.
			Invoke ("FlagExp", 2.5f);
			// The afterburner spawns off to the side and follows the same path and timing as
			// Pos[1]. It is destroyed at 3 s, after that move ends at 2.25 s.
			thisAfterBurner = Instantiate (FlagAfterBurner, new Vector3 (7.5f, 1.5f, 96f), Quaternion.identity);
			iTween.MoveTo (thisAfterBurner, iTween.Hash ("x", 1.55f, "y", 1.5f, "time", 1.25f, "easetype", iTween.EaseType.linear, "delay", 1f));
			Destroy (thisAfterBurner, 3f);

			for (int i = 2; i < Pos.Count; i++) 
			{
				iTween.MoveBy (Pos [i], iTween.Hash ("x", 2f, "time", 1f, "easetype", iTween.EaseType.linear, "delay", 1f));
			}

			// Fires at 2 s, once the old front flag is gone.
			Invoke ("NewFlag", 2f);
		}
	}

	void NewFlag()
	{
		Final4.Clear ();
		AnswerPos1.text = string.Empty;
		AnswerPos2.text = string.Empty;
		AnswerPos3.text = string.Empty;
		AnswerPos4.text = string.Empty;

		// Rotating rather than removing keeps 25 flags for the wrong-answer draw and realigns
		// index 0 with the new Pos[0].
		GameObject askedFlag = FlagsRandomSort [0];
		FlagsRandomSort.RemoveAt (0);
		FlagsRandomSort.Add (askedFlag);
		Pos.RemoveAt (0);

		AnswerSetup = true;
	}

	void LevelBegin()
	{
		levelInPlay = true;
		AnswerSetup = true;
		Screenfader.CrossFadeAlpha (0f, 1f, false);
	}

	void LevelBeginAudio() 
	{
		Instantiate(Audio_LevelBegin);
	}

	void FlagExp()
	{
		// The effect is placed near the front position and destroyed after 3 s.
		thisExp = Instantiate (EXP_FlagEntrance, new Vector3 (1.86f, 1.47f, 0f), Quaternion.identity);
		Destroy (thisExp, 3f);
	}

}
