/*
 * Plays a random sound when the device is shaken. Update copies two accelerometer axes into dir
 * each frame. EveryTotFrames, scheduled by Start every 0.01 seconds, compares the current sample
 * with the previous one. When either axis changed by more than 0.02, it picks one of fifteen sound
 * objects at random, restarts its audio source at a volume that grows with the x change, and
 * scales that volume by MasterVolume.
 */
using UnityEngine;
using System;

public class Test : MonoBehaviour {
	
	
	// Implements detailed logic behind individual Caxirola -----------------------------
	
	public float gyro_x;
	public float gyro_y;
	public float gyro_z;
	public float gyro_w;
	
	
	/// <summary>
	/// Only x and z are written, from the accelerometer's y (negated) and x axes in Update.
	/// </summary>
	public Vector3 dir;
	public float speed = 10f;
	
	/// <summary>
	/// Latest sample taken by EveryTotFrames; the temp_ fields hold the one before.
	/// </summary>
	public float acc_x;
	public float acc_y;
	public float temp_acc_x;
	public float temp_acc_y;
	
	/// <summary>
	/// Absolute change between the last two samples, rounded to two decimals.
	/// </summary>
	public float x_difference;
	public float y_difference;
	
	public float x_counter;
	
	/// <summary>
	/// Fifteen sound sources chosen by index 1 to 15. Each needs an AudioSource, since its audio
	/// property is stopped, set and played.
	/// </summary>
	public GameObject Intensity_1_1;
	public GameObject Intensity_1_2;
	public GameObject Intensity_1_3;
	public GameObject Intensity_1_4;
	public GameObject Intensity_1_5;
	public GameObject Intensity_1_6;
	public GameObject Intensity_1_7;
	public GameObject Intensity_1_8;
	public GameObject Intensity_1_9;
	public GameObject Intensity_1_10;
	public GameObject Intensity_1_11;
	public GameObject Intensity_1_12;
	public GameObject Intensity_1_13;
	public GameObject Intensity_1_14;
	public GameObject Intensity_1_15;
	
	public GameObject lights;
	
	public float MasterVolume = 1f;
	
	

	public GameObject caxirola;
	
	public float shakeValue = 0.5f;
	
	public GUIStyle bigtext;
	


	// Use this for initialization
	void Start () {
		
		// Replaces any value set in the inspector; Find returns null when no object has this name.
		caxirola = GameObject.Find("Caxirola");
		Application.targetFrameRate = 60;
		
		// Zeroing both samples means the first comparison measures from rest, so any reading above
		// 0.02 on the first call triggers a sound.
		acc_x = 0f;
		acc_y = 0f;
		temp_acc_x = 0f;
		temp_acc_y = 0f;
		
		InvokeRepeating ("EveryTotFrames" , 0.01f , 0.01f);

	}
	
	// Update is called once per frame
	void Update () {
		
		dir.x = -Input.acceleration.y;
		dir.z = Input.acceleration.x;

    }
	
    void OnGUI() {
	
	}
	
	void EveryTotFrames(){

		temp_acc_x = acc_x;
		// The previous value is saved before it is overwritten, so each pair spans one call.
		acc_x = dir.x;
		temp_acc_y = acc_y;
		acc_y = dir.z;
		
		// Example: acc_x going from 0.35 to 0.38 gives 3, then 0.03, which passes the 0.02
		// threshold. A change of 0.024 rounds to 0.02 and does not.
		x_difference = Mathf.RoundToInt(Mathf.Abs(acc_x - temp_acc_x)*100)/100f;
		y_difference = Mathf.RoundToInt(Mathf.Abs(acc_y - temp_acc_y)*100)/100f;
		
		if (x_difference > 0.02f || y_difference > 0.02f){
				
			// The integer overload excludes the maximum, so rn is 1 to 15, one value per branch
			// below.
			int rn = UnityEngine.Random.Range(1,16);
				
				if (rn == 1){		// Fejl med kassetten
					// The if ends at its closing brace, so the volume and Play lines below run for
					// every pick, stopping first only when the clip is already playing.
					if (Intensity_1_1.audio.isPlaying == true){Intensity_1_1.audio.Stop();}
						Intensity_1_1.audio.volume = Mathf.Pow(x_difference/2.0f, 1.5f) * MasterVolume;
						Intensity_1_1.audio.Play();
					
				}
				else if (rn == 2){		// Straf lyd i forhold til volume
					
					if (Intensity_1_2.audio.isPlaying == true){Intensity_1_2.audio.Stop();}
						Intensity_1_2.audio.volume = Mathf.Pow(x_difference/2.0f, 1.5f) * MasterVolume;
						Intensity_1_2.audio.Play();
					
				}
				else if (rn == 3){      // Lille lyd, der svinger en smule med i lydstyrke.
					
					if (Intensity_1_3.audio.isPlaying == true){Intensity_1_3.audio.Stop();}
						Intensity_1_3.audio.volume = Mathf.Pow(x_difference/2.0f, 1.5f) * MasterVolume;
						Intensity_1_3.audio.Play();
					
				}
				else if (rn == 4){		// 120 bpm synth stuff
					
					if (Intensity_1_4.audio.isPlaying == true){Intensity_1_4.audio.Stop();}
						Intensity_1_4.audio.volume = Mathf.Pow(x_difference/2.0f, 1.5f) * MasterVolume;
						Intensity_1_4.audio.Play();
					
				}
				else if (rn == 5){		// Lille lyd allover the place og en fejl
					
					if (Intensity_1_5.audio.isPlaying == true){Intensity_1_5.audio.Stop();}
						Intensity_1_5.audio.volume = Mathf.Pow(x_difference/2.0f, 1.5f) * MasterVolume;
						Intensity_1_5.audio.Play();
					
				}
				else if (rn == 6){		// Fejl igen. 60 bpm
					
					if (Intensity_1_6.audio.isPlaying == true){Intensity_1_6.audio.Stop();}
						Intensity_1_6.audio.volume = Mathf.Pow(x_difference/2.0f, 1.5f) * MasterVolume;
						Intensity_1_6.audio.Play();
					
				}
				else if (rn == 7){		// Synth, nogle gange svært at høre
					
					if (Intensity_1_7.audio.isPlaying == true){Intensity_1_7.audio.Stop();}
						Intensity_1_7.audio.volume = Mathf.Pow(x_difference/2.0f, 1.5f) * MasterVolume;
						Intensity_1_7.audio.Play();
					
				}
				else if (rn == 8){		// Lille lyd med bitterr får og en fejl
					
					if (Intensity_1_8.audio.isPlaying == true){Intensity_1_8.audio.Stop();}
						Intensity_1_8.audio.volume = Mathf.Pow(x_difference/2.0f, 1.5f) * MasterVolume;
						Intensity_1_8.audio.Play();
					
				}
				else if (rn == 9){		// Lille lyd med 2 fejl
					
					if (Intensity_1_9.audio.isPlaying == true){Intensity_1_9.audio.Stop();}
						Intensity_1_9.audio.volume = Mathf.Pow(x_difference/2.0f, 1.5f) * MasterVolume;
						Intensity_1_9.audio.Play();
					
				}
				else if (rn == 10){		// Test
					
					if (Intensity_1_10.audio.isPlaying == true){Intensity_1_10.audio.Stop();}
						Intensity_1_10.audio.volume = Mathf.Pow(x_difference/2.0f, 1.5f) * MasterVolume;
						Intensity_1_10.audio.Play();
				
				}
				else if (rn == 11){		// Test
					
					if (Intensity_1_11.audio.isPlaying == true){Intensity_1_11.audio.Stop();}
						Intensity_1_11.audio.volume = Mathf.Pow(x_difference/2.0f, 1.5f) * MasterVolume;
						Intensity_1_11.audio.Play();
					
				}
				else if (rn == 12){		// Test
					
					if (Intensity_1_12.audio.isPlaying == true){Intensity_1_12.audio.Stop();}
						Intensity_1_12.audio.volume = Mathf.Pow(x_difference/2.0f, 1.5f) * MasterVolume;
						Intensity_1_12.audio.Play();
					
				}
				else if (rn == 13){		// Test
					
					if (Intensity_1_13.audio.isPlaying == true){Intensity_1_13.audio.Stop();}
						Intensity_1_13.audio.volume = Mathf.Pow(x_difference/2.0f, 1.5f) * MasterVolume;
						Intensity_1_13.audio.Play();
					
				}
				else if (rn == 14){		// Test
					
					if (Intensity_1_14.audio.isPlaying == true){Intensity_1_14.audio.Stop();}
						Intensity_1_14.audio.volume = Mathf.Pow(x_difference/2.0f, 1.5f) * MasterVolume;
						Intensity_1_14.audio.Play();
					
				}
				else if (rn == 15){		// Test
					
					if (Intensity_1_15.audio.isPlaying == true){Intensity_1_15.audio.Stop();}
						// As in each branch, the volume uses x_difference even when only y crossed
						// the threshold. For example, 0.5 gives 0.25 to the power 1.5, which is
						// 0.125, times MasterVolume.
						Intensity_1_15.audio.volume = Mathf.Pow(x_difference/2.0f, 1.5f) * MasterVolume;
						Intensity_1_15.audio.Play();
					
				}
			
		}
		
	}
}
