using UnityEngine;

public class PBManager : MonoBehaviour {


	public ProgressBarController thisPB;
	public static bool AddPower;
	public static bool DecreasePower;



	// Use this for initialization
	void Start () {
		// At 0.02 per second the bar drains from 0.75 to 0 in 37.5 s when no answers are given.
		thisPB.Absolute = 0.75f;
	}
	
	// Update is called once per frame
	void Update () {


		if (NewGameManager.levelInPlay) 
		{
			//Decremente la barra di potenza di 0.02 al secondo
			thisPB.Absolute -= Time.deltaTime / 50f;
		}


		if (AddPower) 
		{
			AddPower= false;
			// The 1 s delay lines up with the colour flash in PB_ColorControl1, which also starts
			// after 1 s.
			Invoke ("IncreasePower", 1f);
		}

		if (DecreasePower) 
		{
			DecreasePower = false;
			Invoke ("LosePower", 1f);
		}
	}

	void IncreasePower()
	{
		// No change is made once the timer has run out.
		if (Timer.thisTimer > 0)
		{
			thisPB.Absolute += 0.1f;
		}
	}

	void LosePower()
	{
		if (Timer.thisTimer > 0) 
		{
			thisPB.Absolute -= 0.1f;
		}
	}
}
