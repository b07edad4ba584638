using UnityEngine;

public class Rotater : MonoBehaviour
{
    // A transform to follow
    public Transform targetRotation;

    // The max rotations the will be added to the current quaternion
    public Vector3 Limits = Vector3.one * 50;

    // The speed the current rotation travels towards the target rotation
    public Vector3 Speeds = Vector3.one * 10;

    // The current rotation to follow the targetRotation
    private Vector3 myRotation = Vector3.zero; // current rotation

    /// <summary>
    /// Each target angle is wrapped into -180..180 before chasing, so 350 degrees becomes -10 and
    /// the clamp to ±Limits works on a signed angle. Speeds are in degrees per second.
    /// </summary>
    private void Update()
    {
        //get the target’s Rotation
        Vector3 targetEuler = targetRotation.rotation.eulerAngles;

        // Loop through the axes
        for (int i = 0; i <= 2; i++)
        {
            // Moves myRotation towards targetRotation
            // Limits change in myRotation within the set clamp
            myRotation[i] = Mathf.Clamp(Mathf.MoveTowards(myRotation[i], Mathf.Repeat(targetEuler[i] + 180, 360) - 180, Time.deltaTime * Speeds[i]), -Limits[i], Limits[i]);
        }
        //Turn our human 
        transform.rotation = Quaternion.Euler(myRotation);
    }
}
