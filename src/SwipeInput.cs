using UnityEngine;


public class SwipeInput : MonoBehaviour {
	
	// this file controls how the slider should move on the screen. 
	// Theoretically it should move in both directions, but we chose to disable up and down as we found not enough
	// time to develop this further
	// It reacts to swipes on the screen and displays the slider accordingly. 
	
	private float inputX = 0;
	private float inputY = 0;
	private float sliderInput = 0;
	/// <summary>
	/// Converts touch pixels to slider units before the division by 3.5.
	/// </summary>
	private float swipeSpeed = 0.05f;
	
	// Update is called once per frame
	void Update () {
		
		if (Input.touchCount > 0){
			
			// Only the first touch moves the slider.
			if(Input.GetTouch(0).phase == TouchPhase.Moved) {
				
				Vector2 delta = Input.GetTouch(0).deltaPosition;
				inputX = inputX + delta.x*swipeSpeed;
				inputX = Mathf.Clamp(inputX, -1.4f*3.5f, 1.4f*3.5f);
				inputY = inputY + delta.y*swipeSpeed;
				
				Debug.Log("X, Y: " + delta.x + ", " + delta.y);
				Debug.Log(sliderInput);
				// Example: 100 pixels to the right adds 5 to inputX, which is held at 4.9, the slider's
				// limit of 1.4.
				sliderInput = inputX/3.5f;  // The x coordinate of the slider needs to be in -1.4 to 1.4
				
				// inputX is clamped at the same edges, so swiping back from past an edge moves the
				// slider at once.
				sliderInput = Mathf.Clamp(sliderInput, -1.4f, 1.4f);
				
				gameObject.transform.localPosition = new Vector3(sliderInput, 0.04f, -0.2f);
				 
			}
		}
		
	}
}
