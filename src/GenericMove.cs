/*
 * On start, moves the object by the given offsets from where it is, over time seconds after delay,
 * ending with a bounce.
 */
using UnityEngine;

public class GenericMove : MonoBehaviour {
	public float time;
	public float xMove, yMove, zMove, delay;
	
	// Use this for initialization
	void Start () {
		
		iTween.MoveBy(this.gameObject, iTween.Hash("x", xMove, "y", yMove, "z", zMove, "time", time, "delay", delay, "easetype", iTween.EaseType.easeOutBounce));
	
	}
}
