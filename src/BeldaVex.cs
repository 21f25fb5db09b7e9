/*
 * Runs a timed splash. At 2 seconds the light turns on and a sound spawns once. At 4 seconds it
 * goes dark, and at 5 seconds the scene named by nextScreen loads.
 */
using UnityEngine;

public class BeldaVex : MonoBehaviour {

	public Light thisLight;
	public GameObject Audio;

	private bool audioComplete;

	private bool LightUp;
	private bool LightOff;
	public string nextScreen;


	private float intensityVelocity = 1.0F;

	void Start () {

	thisLight = GetComponent<Light>();

	Invoke ("StarLight", 2.0F);
	Invoke ("LoadScreen", 5.0F);
	Invoke ("LightsOff", 4.0F);



	}
	
	// Update is called once per frame
	void Update () {
	
		if (LightUp == true){
			// The current value passed is always 0, so each frame gives one damped step from 0
			// toward 100, driven by the carried velocity.
			thisLight.intensity = Mathf.SmoothDamp (0, 100, ref intensityVelocity, 0.5f);

			if (audioComplete == false)
			{
				Instantiate(Audio);
				audioComplete = true;
			}
		}

		if (LightOff == true)
		{
			thisLight.intensity = 0;


		}

	}

	void StarLight()
	{
		LightUp = true;
	}
	void LightsOff()
	{
		LightUp = false;
		LightOff = true;
	}
	void LoadScreen() 
	{
		Application.LoadLevel(nextScreen);
	}


}
