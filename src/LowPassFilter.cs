using UnityEngine;

// Works like a low-pass-filter
// https://en.wikipedia.org/wiki/Low-pass_filter#Algorithmic_implementation
public class LowPassFilter : MonoBehaviour
{
    // Creates a smooth transition from intermediateValueBuf to targetValue with help from 
    // the factor value. Example; A factor of 0.0f gives intermediateValueBuf, factor = 1.0f targetValue, factor = 0.5f gives half of each.
    // The recommended values for factor should be between 0.0f < factor < 1.0f 
    public float lowPassFilter(float targetValue, ref float intermediateValueBuf, float factor, bool init){
        // With init the buffer is seeded with the target, so that call returns targetValue
        // whatever the factor.
        if(init) intermediateValueBuf = targetValue;
        // Example: target 10, buffer 0, factor 0.2 gives 2, and the buffer keeps 2 for the next
        // call.
        intermediateValueBuf = (targetValue * factor) + (intermediateValueBuf * (1.0f - factor));
        return intermediateValueBuf;
    }
}
