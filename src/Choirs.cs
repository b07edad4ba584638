/*
 * Measures shaking from the accelerometer and fades in two extra choir tracks after shaking is
 * kept up in modality 1. A repeating 0.1 s sampler turns tilt readings into rounded change values,
 * which Update and CaxirolaShake read. Update turns those values into a timer that drives the two
 * volumes.
 */
using UnityEngine;

public class Choirs : MonoBehaviour
{
    public Vector3 dir;
    public float acc_x;
    public float acc_y;
    public float temp_acc_x;
    public float temp_acc_y;
    public float x_difference;
    public float y_difference;
    public float timer;
    public int timer_temp; 

    public GameObject choirs2;
    public GameObject choirs3;

    public int cori_attivi;

    void Start()
    {
        InvokeRepeating("EveryTotFrames", 0.1f, 0.1f);
        choirs2 = GameObject.Find("Choirs2");
        choirs3 = GameObject.Find("Choirs3");
        choirs2.audio.volume = 0;
        choirs3.audio.volume = 0;
        // Starting above 50 keeps the timer at 0 until the first strong shake.
        timer_temp = 101;
    }

    void Update()
    {
        // Device axes are remapped: dir.x follows negated acceleration.y and dir.z follows
        // acceleration.x.
        dir.x = -Input.acceleration.y;
        dir.z = Input.acceleration.x;

        if (Camera.main.GetComponent<GUI_ModeB>().modality == 1)
        {
            // A change above 0.5 since the last 0.1 s sample counts as a strong shake. The change
            // values refresh only every 0.1 s, while this check runs every frame.
            if (x_difference > 0.5f || y_difference > 0.5f)
            {
                timer_temp = 0;
            }
            else
            {
                timer_temp += 1;
            }

            // For 50 frames after the last strong shake the timer keeps rising by 0.1 per frame,
            // so reaching 30 takes about 300 frames of shaking with no longer gaps. Any gap of 50
            // frames sets it back to 0.
            if (timer_temp < 50)
            {
                timer += 0.1f;
                Debug.Log("Timer: " + (timer) + " Timer_temp: " + timer_temp);
            }
            else { timer = 0; }


            //Control Choirs2 => 30-60
            if (timer > 30 && timer < 60)
            {
                // Volume moves by 0.01 per frame, and the audio source clamps it to 0..1, so a
                // full fade takes about 100 frames.
                choirs2.audio.volume += 0.01f;
            }
            else
            {
                choirs2.audio.volume -= 0.01f;
            }

            //Control Choirs3 => over 60
            if (timer > 60)
            {
                choirs3.audio.volume += 0.01f;
            }
            else
            {
                choirs3.audio.volume -= 0.01f;
            }
        }
        else
        {
            // Outside modality 1 both extra choirs are silenced at once, with no fade.
            choirs2.audio.volume = 0;
            choirs3.audio.volume = 0;
        }
    }

    void EveryTotFrames()
    {
        temp_acc_x = acc_x;
        acc_x = dir.x;

        temp_acc_y = acc_y;
        acc_y = dir.z;

        // Rounds the change to two decimals: going from 0.30 to 0.95 gives 0.65.
        x_difference = Mathf.RoundToInt(Mathf.Abs(acc_x - temp_acc_x) * 100) / 100f;
        y_difference = Mathf.RoundToInt(Mathf.Abs(acc_y - temp_acc_y) * 100) / 100f;
    }
}
