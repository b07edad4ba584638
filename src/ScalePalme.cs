using UnityEngine;

public class ScalePalme : MonoBehaviour {
	
	// This is calculated dynamically when the file is able to read the size of the camera
	float width;										// The width of the whole drawing area
	float height;										// The height of the whole drawing area
	
	// Use this for initialization
	void Start () {
		// Calculating the width and height of the drawing area (Depending on camera size)
		
		height = (Camera.main.orthographicSize * 2.0f)* 2.6f;
		// Scale follows screen width and stays square. Orthographic size 5 on a 1080 by 1920
		// screen gives width 14.625 and scale 0.975.
		width = (height * Screen.width / Screen.height);
		
		// make the background fill the whole draw area with height x width
		transform.localScale = new Vector3(width/15, width/15, 1);
		
	}
}
