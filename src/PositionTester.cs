using UnityEngine;

public class PositionTester : MonoBehaviour
{


	void Start()
	{
		
	}
	
	// Update is called once per frame
	void Update()
	{
		// Cutoff swings between 0 and 1 once every 2π seconds, about 6.3.
		GetComponent<Renderer>().material.SetFloat("_Cutoff", (0.5f + 0.5f * Mathf.Sin(Time.time)));
		
	}
}
