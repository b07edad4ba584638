using UnityEngine;

public class ScaleBackground : MonoBehaviour {
	
	// This is calculated dynamically when the file is able to read the size of the camera
	float width;										// The width of the whole drawing area
	float height;										// The height of the whole drawing area
	
	// Use this for initialization
	void Start () {
		// Calculating the width and height of the drawing area (Depending on camera size)
				
		height = (Camera.main.orthographicSize * 2.0f)* 2.6f;
		width = (height * Screen.width / Screen.height);
		
		// make the background fill the whole draw area with height x width
		if(Screen.height > Screen.width * 1.6){
			// The background is taken as 1 wide by 1.6 high. On taller screens the height fills
			// and the sides spill over; otherwise the width fills. Orthographic size 5 gives
			// height 26 and scale 16.25 by 26.
			transform.localScale = new Vector3(height/1.6f, height, 1);
		}	
		else{
			transform.localScale = new Vector3(width, width*1.6f, 1);
		}
		
	}
}
