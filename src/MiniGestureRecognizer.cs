using UnityEngine;

public class MiniGestureRecognizer : MonoBehaviour {
	
	/// <summary>
	/// -1 means no finger is tracked, and only one swipe is followed at a time.
	/// </summary>
	int SwipeID = -1;
	private Vector2 StartPos;
	float minMovement = 20f;
	int modality;

	/// <summary>
	/// Touch positions count from the bottom, so swipes only count above a band Screen.width/2.15
	/// high; on a 1080 by 1920 screen that band is about 502 pixels.
	/// </summary>
	Rect rect;
	GameObject GUIScript;

	void Start () {
		GUIScript = GameObject.Find("Main Camera");
		// Variable 'rect' specifies area, where hit recognition takes place
        rect = new Rect(0, Screen.width/2.15f, Screen.width, (Screen.height - Screen.width/2.15f));
	}

	void Update () {
		// modality is read again every frame from the GUI_ModeB on this object.
		modality = gameObject.GetComponent<GUI_ModeB>().modality;

		foreach(Touch touch in Input.touches)
		{
			Vector2 pos = touch.position;

			if(touch.phase == TouchPhase.Began && SwipeID == -1)
			{
				SwipeID = touch.fingerId;
				StartPos = pos;
			}
			else if(touch.fingerId == SwipeID)
			{
				Vector2 temp = pos - StartPos;

				if(touch.phase == TouchPhase.Moved && temp.magnitude > minMovement)
				{
					// The ID is reset once the distance is passed, so one swipe switches at most
					// once.
					SwipeID = -1;

					// Mostly vertical swipes end tracking here and change nothing.
					if(Mathf.Abs(temp.x)>Mathf.Abs(temp.y)){

						// Horizontal swipe
						// "rect.Contains(hit)" checks whether position of first touch belongs to given area, if not, recognition is not executed
						if(rect.Contains(StartPos)){
							// In modality 1 a right swipe opens flags. A left swipe closes open
							// flags, or otherwise sets modality 2. Opening and switching are
							// blocked while a popup is active.
							if(modality == 1){
								// Modality:  Mode B ----> Flags
								if(temp.x > 0){
									// The popup state is read from the Main Camera's GUI_ModeB,
									// while flags are written on this object's.
									if(GUIScript.GetComponent<GUI_ModeB>().are_popup_active != 1){
										gameObject.GetComponent<GUI_ModeB>().flagsActive = 1;
									}
								}
								else if(gameObject.GetComponent<GUI_ModeB>().flagsActive == 0){
									if(GUIScript.GetComponent<GUI_ModeB>().are_popup_active != 1){
										gameObject.GetComponent<GUI_ModeB>().modality = 2;
									} 

								} else {
									gameObject.GetComponent<GUI_ModeB>().flagsActive = 0;
								}
							}else{
								// Modality:  Flags ----> Mode B
								if(temp.x > 0){
									if(GUIScript.GetComponent<GUI_ModeB>().are_popup_active != 1){
										// Songs are stopped before returning to modality 1.
										gameObject.GetComponent<GUI_ModeB>().StopEverySong();
										gameObject.GetComponent<GUI_ModeB>().modality = 1;
									}
								}
							}
						}

					}
				}
				else if(touch.phase == TouchPhase.Canceled || touch.phase == TouchPhase.Ended)
				{
					//No gesture recognized, so ID is reset
					SwipeID = -1;
				}
			}
		}
	}
}
