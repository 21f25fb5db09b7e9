using UnityEngine;

/// <summary>
/// Scrolls the material's texture sideways; the texture needs repeat wrapping so offsets past 1
/// keep tiling.
/// </summary>
public class BackgroundScroll : MonoBehaviour {

	public float speed;
	
	// Update is called once per frame
	void Update () {
		
		// Offset grows with total elapsed time, so a speed of 0.1 moves the texture one full width
		// every 10 seconds.
		Vector2 offset = new Vector2 (Time.time * speed, 0);
		GetComponent<Renderer> ().material.mainTextureOffset = offset; //mesh renderer material
	
	}
}
