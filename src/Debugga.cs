/*
 * Wipes every saved preference on wake, so for example the stored flag falls back to 1.
 */
using UnityEngine;

public class Debugga : MonoBehaviour
{
    void Awake()
    {
        PlayerPrefs.DeleteAll();
    }
}
