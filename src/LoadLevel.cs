/*
 * Loads the scene "Mode_A" in the background and draws a 100-pixel progress bar; at progress 0.5
 * the full texture covers 50 pixels.
 */
using UnityEngine;
using System.Collections;
 
public class LoadLevel : MonoBehaviour
{
    public Texture2D emptyProgressBar;
    public Texture2D fullProgressBar;
     
    private AsyncOperation async;
  
    IEnumerator Start()
    {
		async = Application.LoadLevelAsync("Mode_A");
        yield return async;
    }
 
    void OnGUI()
    {
		if (async != null){
	        GUI.DrawTexture(new Rect(0, 0, 100, 50), emptyProgressBar );
	        GUI.DrawTexture(new Rect(0, 0, 100 * async.progress, 50), fullProgressBar );
			Debug.Log(async.progress);
		}
    }
}
