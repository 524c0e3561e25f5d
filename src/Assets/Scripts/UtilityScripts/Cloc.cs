/*
 * Formats the shared global.ClocSeconds as hh:mm:ss on ClocText each frame, wraps it to 0 once it
 * passes 86400 seconds, and adds 1800 seconds when T is pressed; nothing else here advances the
 * clock.
 */
using UnityEngine;
using TMPro;

public class Cloc : MonoBehaviour
{
    public float sec;
    public string time;
    public TextMeshPro ClocText;


    void Start()
    { 
        
    }

    void Update()
    {
        time = SecondsToHhMmSs((int)global.ClocSeconds);

        if (global.ClocSeconds > 86400)
        {
            global.ClocSeconds = 0;
        }

        if (Input.GetKeyDown(KeyCode.T))
        {
            global.ClocSeconds = global.ClocSeconds + 1800;
        }

        if (time != null)
        {
            ClocText.text = time;
        }
    }

    private string SecondsToHhMmSs(int seconds)
    {
        // E.g. 3725 seconds gives 01:02:05.
        return string.Format("{0:00}:{1:00}:{2:00}", seconds / 3600, (seconds / 60) % 60, seconds % 60);
    }
}
