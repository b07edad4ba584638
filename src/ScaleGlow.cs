using UnityEngine;

/// <summary>
/// Scale follows only the camera height, so the glow stays square. Orthographic size 5 gives 26 /
/// 2.5 = 10.4 on both axes.
/// </summary>
public class ScaleGlow : MonoBehaviour {
	
	// This is calculated dynamically when the file is able to read the size of the camera
	float width;										// The width of the whole drawing area
	float height;										// The height of the whole drawing area
	
	// Use this for initialization
	void Start () {
		// Calculating the width and height of the drawing area (Depending on camera size)
		 
		height = (Camera.main.orthographicSize * 2.0f)* 2.6f;
		
		// make the background fill the whole draw area with height x width
		transform.localScale = new Vector3(height/2.5f, height/2.5f, 1);
		
	}
}
