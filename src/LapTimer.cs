using UnityEngine;

public class LapTimer : MonoBehaviour
{
    /// <summary>
    /// The best time as "hh:mm:ss", written by mainmenu.OnGUI and shown by ButtonTouch.
    /// </summary>
    public static string bestTime;
}
