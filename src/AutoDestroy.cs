using UnityEngine;

/// <summary>
/// Removes its object three seconds after it appears, used for one-shot sounds and effects.
/// </summary>
public class AutoDestroy : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Destroy (this.gameObject, 3);
	}
	

}
