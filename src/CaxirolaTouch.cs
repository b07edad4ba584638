/*
 * Reads touches each frame while no popup is open on the GUI_ModeB camera script. A new touch that
 * hits any collider plays one of four tap sounds, and a held touch on a collider shrinks the
 * caxirola mesh to 90% for that frame.
 */
using UnityEngine;

public class CaxirolaTouch : MonoBehaviour
{
    private int IsTouched = 0;
    private GameObject GUIScript;
    private GameObject Mesh_caxirola;
	
    void Start()
    {
        GUIScript = GameObject.Find("Main Camera");
        Mesh_caxirola = GameObject.Find("Caxirola");		//Mesh
    }

    void Update()
    {
        // Reset every frame, so the mesh returns to full size as soon as no held touch hits.
        IsTouched = 0;

        if (GUIScript.GetComponent<GUI_ModeB>().are_popup_active != 1)
        {
            TapSelect();
        }

        // When a popup is open, TapSelect is skipped and the mesh stays at full size.
        if (IsTouched == 1)
            Mesh_caxirola.transform.localScale = new Vector3(0.9f, 0.9f, 0.9f);
        else
            Mesh_caxirola.transform.localScale = new Vector3(1, 1, 1);
    }


    private void TapSelect()
    {
        foreach (Touch touch in Input.touches)
        {
            if (touch.phase == TouchPhase.Began)
            {
                // Construct a ray from the current touch coordinates
                Ray ray = Camera.main.ScreenPointToRay(touch.position);
                RaycastHit hit;

                // The raycast takes the first collider hit, not only the caxirola's own.
                if (Physics.Raycast(ray , out hit))
                {                   
                    // Sound volume depends on where the ray hits: the average of the hit point's x
                    // and y.
                    float tapPositionCoordinate = (hit.point.x + hit.point.y) / 2;
                    // The upper bound of the integer Range is exclusive, so this picks CaxiTouch1
                    // to CaxiTouch4.
                    int randomAudioplayer = Random.Range(1, 5);
                    Debug.Log(Camera.main.GetComponent<GUI_ModeB>().volumeValue / 200 / Mathf.Abs(tapPositionCoordinate));
                    // With volumeValue 100 and a hit at (1, 1), volume = 100 / 200 / 1 = 0.5. A
                    // hit nearer the origin gives a louder sound, and the audio source clamps the
                    // value to 1.
                    GameObject.Find("CaxiTouch" + randomAudioplayer).audio.volume = (Camera.main.GetComponent<GUI_ModeB>().volumeValue / 200 / 
						Mathf.Abs(tapPositionCoordinate));
                    // A pitch jitter of ±1% keeps repeated taps from sounding identical.
                    GameObject.Find("CaxiTouch" + randomAudioplayer).audio.pitch = Random.Range(0.99f, 1.01f);
                    GameObject.Find("CaxiTouch" + randomAudioplayer).audio.Play();
                }
            }
            else
            {
                // Any touch not in its Began phase that still lies over a collider counts as a
                // held press.
                Ray ray2 = Camera.main.ScreenPointToRay(touch.position);
                RaycastHit hit2;
                if (Physics.Raycast(ray2, out hit2))
                {
                    IsTouched = 1;
                }
            }
        }
    }

    private void Selected()
    {

    }
}
