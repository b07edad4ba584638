/*
 * Drops to quality level index 1, quits when Escape is pressed, and reports to the analytics
 * singleton: device model, OS and language two seconds after start, then the elapsed play time
 * every four minutes.
 */
using UnityEngine;
public class AndroidThings : MonoBehaviour
{
    void Start()
    {
        QualitySettings.SetQualityLevel(1);

        Invoke("Analytics", 2);
        InvokeRepeating("CallAnalytics", 240,240);
    }

    void Update()
    {
        // On Android the hardware back button arrives as Escape.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
        }
    }

    void Analytics()
    {
        if (GoogleAnalytics.instance)
        {
            GoogleAnalytics.instance.LogScreen(SystemInfo.deviceModel + " - " + SystemInfo.operatingSystem + " - " + Application.systemLanguage.ToString());
        }
    }

    void CallAnalytics()
    {
        if (GoogleAnalytics.instance)
        {
            // Time.time counts seconds since startup, so each report gives the total time spent in
            // the app so far.
            GoogleAnalytics.instance.LogScreen("Sono nell'app da " + Time.time + " secondi");
        }
    }
}
