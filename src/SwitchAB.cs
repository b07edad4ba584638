using UnityEngine;

/// <summary>
/// Update is empty, so attaching this component changes nothing during play.
/// </summary>
public class SwitchAB : MonoBehaviour {
	
	// In theory, tilting a caxirola would change the competence of the other user
	// But a prototype simulating this was not developed
	
	// Update is called once per frame
	void Update () {
		
	}
}
