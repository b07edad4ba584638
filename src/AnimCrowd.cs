/*
 * Rocks a crowd object back and forth in depth and lets callers raise its first child to one of
 * four heights. Each height is shifted up by the ad banner height read from the GUI_ModeB
 * component on the main camera.
 */
using UnityEngine;

public class AnimCrowd : MonoBehaviour
{
    private float adMobSize;

    void Start()
    {
		// A banner height of 75 lifts every child height below by 75 / 150 = 0.5 units.
		adMobSize = Camera.main.GetComponent<GUI_ModeB>().adMobHeight;
		gameObject.transform.GetChild(0).position = new Vector3(0, -2.0f + adMobSize/150,-3.6f);
    }

    void Update()
    {
        // PingPong gives 0 to 0.5 and back about every 0.53 s, and SmoothStep eases it, so z
        // swings between -0.5 and 0. At a PingPong value of 0.25, SmoothStep gives 0.156, so z is
        // about -0.34.
        gameObject.transform.position = new Vector3(0, 0, (Mathf.SmoothStep(0, 1, Mathf.PingPong(Time.time * 1.88f, 0.5f)) - 0.5f));
    }

    public void Cori0()
    {
        // Same height as in Start, so calling this restores the starting pose.
        gameObject.transform.GetChild(0).position = new Vector3(0, -2.0f + adMobSize/150,-3.6f);
    }

    public void Cori1()
    {
        gameObject.transform.GetChild(0).position = new Vector3(0,-0.8f + adMobSize/150,-3.6f);
    }

    public void Cori2()
    {
        gameObject.transform.GetChild(0).position = new Vector3(0, -0.3f + adMobSize/150, -3.6f);
    }

    public void Cori3()
    {
        gameObject.transform.GetChild(0).position = new Vector3(0, 0.2f + adMobSize / 150, -3.6f);
    }
}
