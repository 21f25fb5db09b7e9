/*
 * Moves the object linearly along x to xMoveTo at the set speed, then snaps it to xResetTo and
 * starts the move again 0.1 s later, repeating indefinitely.
 */
using UnityEngine;

public class ObjectScroll : MonoBehaviour {
	
	public float speed;
	public float xMoveTo;
	public float xResetTo;

	// Use this for initialization
	void Start () {

		Invoke ("MoveObject", 0f);
	
	}
	// Update is called once per frame
	void Update () {

		if (gameObject.transform.position.x == xMoveTo) {
			iTween.MoveTo (gameObject, iTween.Hash ("x", xResetTo, "time", 0));
			Invoke("MoveObject", 0.1f);
		}
	
	}

	void MoveObject () {

		iTween.MoveTo (gameObject, iTween.Hash ("x", xMoveTo, "speed", speed, "easetype", iTween.EaseType.linear));

	}
}
