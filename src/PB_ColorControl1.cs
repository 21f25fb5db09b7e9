using UnityEngine;

public class PB_ColorControl1 : MonoBehaviour {
	//Controlla il processo di colorazione della progress bar in base a quello che succede in gioco.
	//Quando la barra scende sotto il 10% la fa lampeggiare. Se risale sopra al 10% torna al colore normale.


	public ProgressBarController thisPB;

	private bool Active_Correctflash;
	private bool Active_Wrongflash;

	public static bool EmergencyFlashIsActive;

	public Color NormalColor;
	public Color Flash_Correct;
	public Color Flash_Wrong;
	public Color Flash_Emergency;

	// Use this for initialization
	void Start () {

		gameObject.GetComponent<MeshRenderer> ().material.color = NormalColor;
	}

	void Update () {

		// These static flags are cleared by PBManager.Update. This script sees them only if it
		// runs before PBManager in the same frame, so it depends on script execution order.
		if (PBManager.AddPower) 
		{
			Active_Correctflash = true;
			iTween.ColorTo (gameObject, iTween.Hash ("color", Flash_Correct, "time", 0.15f, "delay", 1f));
			iTween.ColorTo (gameObject, iTween.Hash ("color", NormalColor, "time", 1f, "delay", 1.5f));
			// Falls 0.01 s after the last tween ends at 2.5 s (1.5 s delay plus 1 s), so the
			// emergency flash cannot take over mid-flash.
			Invoke ("FlashDeactivate", 2.51f);
		}

		if (PBManager.DecreasePower) 
		{
			Active_Wrongflash = true;
			iTween.ColorTo (gameObject, iTween.Hash ("color", Flash_Wrong, "time", 0.15f, "delay", 1f));
			iTween.ColorTo (gameObject, iTween.Hash ("color", NormalColor, "time", 1f, "delay", 1.5f));
			Invoke ("FlashDeactivate", 2.51f);
		}
	
		// Checked every frame, with 0.1 as the 10% threshold; it waits while a correct or wrong
		// flash is running, and starts the looping flash once, not again while it is on.
		if (thisPB.Absolute <= 0.1f && Active_Correctflash == false && Active_Wrongflash == false && EmergencyFlashIsActive == false) 
		{
			iTween.ColorTo (gameObject, iTween.Hash ("color", Flash_Emergency, "time", 0.5f, "looptype", iTween.LoopType.pingPong));
			EmergencyFlashIsActive = true;
		}

		// Only resets the colour when the emergency flash was on, so the normal colour is not
		// restarted every frame.
		if (thisPB.Absolute > 0.1f && EmergencyFlashIsActive == true) 
		{
			iTween.ColorTo (gameObject, iTween.Hash ("color", NormalColor, "time", 1f, "easetype", iTween.EaseType.linear));
			EmergencyFlashIsActive = false;
		}

	}	

	void FlashDeactivate() 
	{
		Active_Correctflash = false;
		Active_Wrongflash = false;
		// A correct or wrong flash replaces the emergency flash, so it may start again.
		EmergencyFlashIsActive = false;
	}
}
