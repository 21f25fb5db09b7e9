using UnityEngine;

public class WorldSpin : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
		// iTween RotateBy amounts are in full turns, so this is one turn about y every 80 seconds,
		// looping: started once here.
		iTween.RotateBy (gameObject, iTween.Hash ("y", -1, "x", -0.02f, "time", 80, "looptype", iTween.LoopType.loop, "easetype", iTween.EaseType.linear));
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
