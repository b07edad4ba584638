/*
 * Checks reachability by fetching a fixed web page right away, then every 30 seconds starting at
 * 28 seconds, and stores the result in gotConnection. Each fetch starts a 2-second timeout.
 * Whichever finishes first, the fetch or the timeout, sets the flag, and a completed fetch cancels
 * the pending timeout.
 */
using System.Collections;
using UnityEngine;

public class ConnectionCheck : MonoBehaviour
{
    public bool gotConnection;

    void OnApplicationPause(bool pauseStatus)
    {
        if (pauseStatus)
        {
            //game is paused
        }
        else
        {
            // On resume the schedule and a pending timeout are dropped, so checks don't double up and one
            // runs at once.
            CancelInvoke("StartCycle");
            CancelInvoke("ConnectionTimeout");
            StopCoroutine("CheckConnection");
            StartCycle();
            InvokeRepeating("StartCycle", 28, 30);
        }
    }

    void Start()
    {
        StartCycle();
        InvokeRepeating("StartCycle", 28, 30);
    }

    void StartCycle()
    {
        StartCoroutine("CheckConnection");
    }

    IEnumerator CheckConnection()
    {
        Invoke("ConnectionTimeout", 2);
        WWW check = new WWW("http://www.google.com");
        // The coroutine waits here until the request completes or ConnectionTimeout stops it.
        yield return check;

        // A null error means the page arrived, so the connection counts as up.
        if (check.error == null)
        {
            Debug.Log("CONNECTION OK");
            gotConnection = true;
        }
        else
        {
            Debug.Log(check.error);
            Debug.Log("CONNECTION KO!");
            gotConnection = false;
        }
        CancelInvoke("ConnectionTimeout");
    }

    void ConnectionTimeout()
    {
        // Stopping the coroutine by name only works because it was started by the same string name
        // in StartCycle.
        StopCoroutine("CheckConnection");
        Debug.Log("NO CONNECTION!");
        gotConnection = false;
    }
}
