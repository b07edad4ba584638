/*
 * Drives a camera from the device gyroscope. Start wraps the camera in two new parents at its
 * position, hangs the outer one under the camera's old parent, and, if a gyroscope exists, enables
 * it and sets the inner parent's base rotation and a correction quaternion. Update sets the
 * camera's local rotation to the gyro attitude times that correction. OnGUI's scrollbar turns the
 * inner parent about y, adding a user heading on top of the sensor rotation.
 */
using UnityEngine;

public class GyroCam : MonoBehaviour {
    
    private bool gyroBool;
    private Gyroscope gyro;
    private Quaternion rotFix;
    /// <summary>
    /// Scrollbar value in degrees, from 0 to 360. Starting at 180 matches the 180-degree y angle
    /// that Start gives the inner parent, so the first drag continues from that heading.
    /// </summary>
    private float scroll = 180f;
    
    public void Start() {
        // Find referances to parents
        Transform originalParent = transform.parent;
        
        // Create parents for the camera
        GameObject camParent = new GameObject("GyroCamParent");
        camParent.transform.position = transform.position;
        transform.parent = camParent.transform;
        
        GameObject camGrandParent = new GameObject("GyroCamGrandParent");
        camGrandParent.transform.position = transform.position;
        camParent.transform.parent = camGrandParent.transform;
        
        // The grandparent takes the camera's original place in the hierarchy, so whatever moved
        // the camera before still moves it.
        camGrandParent.transform.parent = originalParent;
        // If the device has a gyroscope rotate the parent 90degs around the x-axis and 180degs around the y-axis
        gyroBool = SystemInfo.supportsGyroscope;
        if (gyroBool){
            
            // get referance to gyroscope
            gyro = Input.gyro;
            gyro.enabled = true;

            if(Screen.orientation == ScreenOrientation.LandscapeLeft) {
                camParent.transform.eulerAngles = new Vector3(90f, 180f, 0f);
            } else if(Screen.orientation == ScreenOrientation.Portrait) {
                camParent.transform.eulerAngles = new Vector3(90f, 180f, 0f);
            } else if(Screen.orientation == ScreenOrientation.LandscapeRight) {
                camParent.transform.eulerAngles = new Vector3(90f, 180f, 0f);
            } else if(Screen.orientation == ScreenOrientation.PortraitUpsideDown) {
                camParent.transform.eulerAngles = new Vector3(90f, 180f, 0f);
            } else {
                camParent.transform.eulerAngles = new Vector3(90f, 180f, 0f);
            }
            if(Screen.orientation == ScreenOrientation.LandscapeLeft) {
                // (0,0,1,0) is a half turn about the z axis, applied after the gyro attitude in
                // Update.
                rotFix = new Quaternion(0f, 0f, 1f, 0f);
            } else if(Screen.orientation == ScreenOrientation.Portrait) {
                rotFix = new Quaternion(0f, 0f, 1f, 0f);
            } else if(Screen.orientation == ScreenOrientation.LandscapeRight) {
                rotFix = new Quaternion(0f, 0f, 1f, 0f);
            } else if(Screen.orientation == ScreenOrientation.PortraitUpsideDown) {
                rotFix = new Quaternion(0f, 0f, 1f, 0f);
            } else {
                rotFix = new Quaternion(0f, 0f, 1f, 0f);
            }
        }
    }
    
    public void Update() {
        if(gyroBool){
            if(gameObject.camera.enabled){
                transform.localRotation = gyro.attitude * rotFix;
            }
        }
    }
    
    public void OnGUI(){
        if(gyroBool){
            if(gameObject.camera.enabled){
                scroll = GUI.VerticalScrollbar( new Rect( Screen.width - 35, 25, 30, Screen.height / 2 ), scroll, 1f, 0f, 360f );
            }
        }
        // If the scrollbar has been interacted with set the camera to that rotation
        if(GUI.changed){
            // Keeps the parent's x and z angles and replaces only y, so the 90-degree tilt set in
            // Start survives a scroll.
            transform.parent.eulerAngles = new Vector3(transform.parent.eulerAngles.x, scroll, transform.parent.eulerAngles.z);
        }
    }
}
