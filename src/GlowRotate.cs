using UnityEngine;

public class GlowRotate : MonoBehaviour {
	
	// Update is called once per frame
	void Update () {

		// Spins slowly about -Z at 4 degrees per second, frame-rate independent.
		transform.Rotate(-Vector3.forward * (Time.deltaTime*4));

	}
}
