using UnityEngine;

public class BackgroundScrollSprite : MonoBehaviour {

	public float speed;
	
	// Update is called once per frame
	void Update () {
		
		// Same time-based offset as BackgroundScroll, applied to the sprite renderer's material.
		Vector2 offset = new Vector2 (Time.time * speed, 0);
		GetComponent<SpriteRenderer> ().material.mainTextureOffset = offset;
	
	}
}
