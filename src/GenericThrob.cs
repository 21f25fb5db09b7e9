/*
 * After delay seconds, starts two endless ping-pong tweens with the same period. One scales by the
 * given factors and one moves by the given offsets, so the object pulses and bobs in step.
 */
using UnityEngine;

public class GenericThrob : MonoBehaviour {
	public float xScale, yScale, xMove, yMove;
	public float speed;
	public float delay;

	// Use this for initialization
	void Start () {
		Invoke ("Throb", delay);
		
	}
	void Throb () {
		iTween.ScaleBy(gameObject, iTween.Hash("x", xScale, "y", yScale, "time", speed, "easetype", iTween.EaseType.easeInOutSine, "looptype", iTween.LoopType.pingPong));
		iTween.MoveBy(gameObject, iTween.Hash("x", xMove, "y", yMove, "time", speed, "easetype", iTween.EaseType.easeInOutSine, "looptype", iTween.LoopType.pingPong));
		

	}
}
