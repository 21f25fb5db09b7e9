using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// Runs the play screen: picks the flags for a match, fills the four answer slots and animates the
/// flag queue. Other scripts drive it through the static flags.
/// </summary>
public class GameScreenManager : MonoBehaviour {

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

	public GameObject Flag31;
	public GameObject Flag32;
	public GameObject Flag33;
	public GameObject Flag34;
	public GameObject Flag35;
	public GameObject Flag36;
	public GameObject Flag37;
	public GameObject Flag38;
	public GameObject Flag39;
	public GameObject Flag40;

	/// <summary>
	/// Flags holds every candidate, Pos holds the on-screen slots, and FlagsRandomSort holds the
	/// flags drawn for this match. FlagsRandomSort[i] is always the flag shown on Pos[i].
	/// </summary>
	public List<GameObject> Flags = new List<GameObject>();
	public List<GameObject> Pos = new List<GameObject>();
	public List<GameObject> FlagsRandomSort = new List<GameObject>();

	public List<GameObject> Final4 = new List<GameObject>();

	/// <summary>
	/// Holds recently asked flags so they are not offered again as wrong answers. CreateAnswers
	/// caps it at 15 entries.
	/// </summary>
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

	public Text AnswerPos1;
	public Text AnswerPos2;
	public Text AnswerPos3;
	public Text AnswerPos4;
	private Text correctAnswerText;
	private Text wrongAnswerText1;
	private Text wrongAnswerText2;
	private Text wrongAnswerText3;

	private int RandomSelector;

	/// <summary>
	/// These statics are set by other scripts and consumed by Update, which clears each one before
	/// acting so it fires once per request.
	/// </summary>
	public static bool AnswerSetup;
	public static bool CanAnswer;
	public static bool levelInPlay = false;
	public static bool MoveFlags;
	public static int CorrectAnswerPos;
	private int CorrectTextInt;

	public Image FlagFadeCover;

	public GameObject Audio_FlagFlyIn;
	public GameObject Audio_LevelBegin;
	public Image Screenfader;


	void Start()
	{
		// Invia alle coroutine quando può iniziare il gioco
		Invoke ("LevelBegin", 2f);

		//Aggiunge le 40 bandiere di gioco nella lista Flags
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
		Flags.Add (Flag31);
		Flags.Add (Flag32);
		Flags.Add (Flag33);
		Flags.Add (Flag34);
		Flags.Add (Flag35);
		Flags.Add (Flag36);
		Flags.Add (Flag37);
		Flags.Add (Flag38);
		Flags.Add (Flag39);
		Flags.Add (Flag40);

		//Aggiunge le 20 posizioni "di gioco" nella lista Pos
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

		//Ogni partita le bandiere saranno in un ordine diverso.
		//Dal gruppo bandiere iniziali prende 20 bandiere a caso
		while (FlagsRandomSort.Count < 20) 
		{
			// Draws 20 distinct flags out of 40; a draw that is already taken is just repeated.
			// Flags needs at least 20 distinct entries or this loop never ends.
			RandomSelector = Random.Range (0, 40);

			if (!FlagsRandomSort.Contains (Flags [RandomSelector])) 
			{
				FlagsRandomSort.Add (Flags [RandomSelector]);
			}
		}

		for (int i = 0; i < 20; i++) 
		{
			// Writes through material, which gives this slot its own material copy, while reading
			// sharedMaterial so the source flag's material is not copied.
			Pos[i].GetComponent<MeshRenderer> ().material.mainTexture = FlagsRandomSort [i].GetComponent<MeshRenderer> ().sharedMaterial.mainTexture;
		}

		// A duration of 0 sets the cover alpha at once instead of fading.
		FlagFadeCover.CrossFadeAlpha (0.95f, 0f, false);

		// This plays after 0.55 s, well before LevelBegin at 2 s starts the first question.
		Invoke ("LevelBeginAudio", 0.55f);

	}

	// Update is called once per frame
	void Update () 
	{

		//Non appena il livello inizia, gli fa impostare delle risposte salvate le bandiere e le posizioni loro assegnate
		if (AnswerSetup) {
			// Cleared before the Invoke so one request produces exactly one CreateAnswers call.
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
		correctAnswerText = Final4 [0].GetComponentInChildren<Text> ();

		//Mette la prima bandiera nella lista "livelli già affrontati"
		BlockList.Add (FlagsRandomSort [0]);

		//Crea un numero da 0-3 per capire quale delle caselle delle risposte vera
		RandomSelector = Random.Range (0, 4);

		//Se il numero è 0 mette il testo della bandiera nella prima cassa delle risposte
		if(RandomSelector == 0) 
		{
			AnswerPos1.text = correctAnswerText.text;
			CorrectAnswerPos = 1;
		}

		//Ripeto con gli altri numeri
		else if(RandomSelector == 1)  
		{
			AnswerPos2.text = correctAnswerText.text;
			CorrectAnswerPos = 2;
		}

		else if(RandomSelector == 2)
		{
			AnswerPos3.text = correctAnswerText.text;
			CorrectAnswerPos = 3;
		}

		else if (RandomSelector == 3)
		{
			AnswerPos4.text = correctAnswerText.text;
			CorrectAnswerPos = 4;
		}

		//Mettra ancora nella final4 le altre 3 bandiere se non sono state affrontate prima o sono già state messe nella final4
		while (Final4.Count < 4) 
		{
			RandomSelector = Random.Range (0, FlagsRandomSort.Count);

			if (!Final4.Contains (FlagsRandomSort [RandomSelector]) && !BlockList.Contains(FlagsRandomSort[RandomSelector])) 
			{
				Final4.Add (FlagsRandomSort [RandomSelector]);
			}
		}

		if (Final4.Count == 4) 
		{
			wrongAnswerText1 = Final4 [1].GetComponentInChildren<Text> ();
			wrongAnswerText2 = Final4 [2].GetComponentInChildren<Text> ();
			wrongAnswerText3 = Final4 [3].GetComponentInChildren<Text> ();

			//Se pos1 è uguale al corretto allora mette gli altri 3 nelle altre caselle risposta:
			if(AnswerPos1.text == correctAnswerText.text)
			{
				AnswerPos2.text = wrongAnswerText1.text;
				AnswerPos3.text = wrongAnswerText2.text;
				AnswerPos4.text = wrongAnswerText3.text;
			}

			//Se pos2 è uguale al corretto allora mette gli altri 3 nelle altre caselle risposta:
			if(AnswerPos2.text == correctAnswerText.text)
			{
				AnswerPos1.text = wrongAnswerText1.text;
				AnswerPos3.text = wrongAnswerText2.text;
				AnswerPos4.text = wrongAnswerText3.text;

			}

			//Se pos3 è uguale al corretto allora mette gli altri 3 nelle altre caselle risposta:
			if(AnswerPos3.text == correctAnswerText.text)
			{
				AnswerPos1.text = wrongAnswerText1.text;
				AnswerPos2.text = wrongAnswerText2.text;
				AnswerPos4.text = wrongAnswerText3.text;
			}

			//Se pos4 è uguale al corretto allora mette gli altri 3 nelle altre caselle risposta:
			if(AnswerPos4.text == correctAnswerText.text)
			{
				AnswerPos1.text = wrongAnswerText1.text;
				AnswerPos2.text = wrongAnswerText2.text;
				AnswerPos3.text = wrongAnswerText3.text;
			}
		}

		// Trimmed after the draw, so during the draw up to 16 recent flags are excluded.
		if (BlockList.Count > 15) 
		{
			BlockList.RemoveAt (0);
		}

		AnswerPos1.CrossFadeAlpha (1f, 0.5f, false);
		AnswerPos2.CrossFadeAlpha (1f, 0.5f, false);
		AnswerPos3.CrossFadeAlpha (1f, 0.5f, false);
		AnswerPos4.CrossFadeAlpha (1f, 0.5f, false);

		// Answers are enabled only after all four texts have been written.
		AnswerButton.canAnswer = true;
	}

	//Gestisce i movimenti delle varie bandiere
	void FlagMove()
	{
		// Stops once 20 answers have been counted, matching the 20 slots.
		if (Scores.AnswerCount < 20) 
		{
			AnswerPos1.CrossFadeAlpha (0f, 0.5f, false);
			AnswerPos2.CrossFadeAlpha (0f, 0.5f, false);
			AnswerPos3.CrossFadeAlpha (0f, 0.5f, false);
			AnswerPos4.CrossFadeAlpha (0f, 0.5f, false);

			// The old front flag spins and shrinks to nothing over 2 s.
			iTween.RotateBy (Pos [0], iTween.Hash ("x", 1, "time", 2f, "easetype", iTween.EaseType.easeOutCirc));
			iTween.ScaleTo (Pos [0], iTween.Hash ("x", 0, "y", 0, "time", 2f, "easetype", iTween.EaseType.easeOutCirc));

			// The next flag starts moving to the front after 1 s and finishes growing at 2.75 s.
			iTween.MoveTo (Pos [1], iTween.Hash ("x", 1.55f, "y", 1.5f, "time", 1.25f, "easetype", iTween.EaseType.linear, "delay", 1f));
			iTween.ScaleTo (Pos [1], iTween.Hash ("x", 6, "y", 3.3f, "time", 1f, "easetype", iTween.EaseType.linear, "delay", 1.75f));

			Invoke ("FlyInAudio", 1f);

			// The rest of the queue shifts 2 units along x to close the gap.
			for (int i = 2; i < Pos.Count; i++) 
			{

				iTween.MoveBy (Pos [i], iTween.Hash ("x", 2f, "time", 1f, "easetype", iTween.EaseType.linear, "delay", 1f));
			}

			// Fires at 2 s, once the old front flag has vanished, and moves the lists along to
			// match the new layout.
			Invoke ("NewFlag", 2f);
		}
	}

	void NewFlag()
	{
		// All slots are emptied because CreateAnswers finds the correct slot by text comparison.
		Final4.Clear ();
		AnswerPos1.text = string.Empty;
		AnswerPos2.text = string.Empty;
		AnswerPos3.text = string.Empty;
		AnswerPos4.text = string.Empty;

		// Moves the asked flag to the end instead of removing it, so the pool stays at 20 for
		// wrong-answer draws. This keeps FlagsRandomSort[0] aligned with the new Pos[0].
		GameObject askedFlag = FlagsRandomSort [0];
		FlagsRandomSort.RemoveAt (0);
		FlagsRandomSort.Add (askedFlag);
		// Pos does shrink: the slot just dismissed is no longer animated.
		Pos.RemoveAt (0);

		AnswerSetup = true;
	}

	void LevelBegin()
	{
		levelInPlay = true;
		// Asks Update to build the first question.
		AnswerSetup = true;
		Screenfader.CrossFadeAlpha (0f, 1f, false);
	}

	void FlyInAudio()
	{
		Instantiate(Audio_FlagFlyIn);
	}

	void LevelBeginAudio() 
	{
		Instantiate(Audio_LevelBegin);
	}

}
