/*
 * Tracks progress along a chain of waypoints and raises a shared flag when the object is far from
 * its next waypoint. Start collects the waypoints from pathGroup's hierarchy and starts a
 * coroutine that toggles displayLabel every half second. Each Update measures the distance to the
 * current waypoint, moves on to the next one when close enough and sets the flag. OnGUI reads the
 * flag and displayLabel to blink a warning label.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
using Array = UnityScript.Lang.Array;

[Serializable]
public class WrongPath_Script : MonoBehaviour
{
    /// <summary>
    /// Static, so every instance shares one flag, and the last GetSteer call in a frame decides its
    /// value.
    /// </summary>
    [NonSerialized]
    public static bool wrongPath;

    public GUIStyle wrongPathStyle;
    public Array path;
    public int currentPathObj;
    public int previousPathObj;
    public Transform pathGroup;
    private bool displayLabel;
    public float angleBetween;

    public virtual void Start()
    {
        previousPathObj = currentPathObj;
        StartCoroutine_Auto(FlashLabel());
        GetPath();
    }

    public virtual void Update()
    {
        GetSteer();
    }

    public virtual void GetPath()
    {
        path = new Array();
        // GetComponentsInChildren also returns pathGroup's own Transform, so pathGroup sits at
        // index 0, ahead of its children.
        var enumerator = UnityRuntimeServices.GetEnumerator(pathGroup.GetComponentsInChildren(typeof(Transform)));
        while (enumerator.MoveNext())
        {
            var waypoint = (Transform) enumerator.Current;
            path.Add(waypoint);
            UnityRuntimeServices.Update(enumerator, waypoint);
        }
    }

    public virtual void OnGUI()
    {
        if (wrongPath)
        {
            if (displayLabel)
                GUI.Label(new Rect(Screen.width * 0.17f, Screen.height * 0.1f, 300, 300), "Wrong Path",
                    wrongPathStyle);
            else
                GUI.Label(new Rect(Screen.width * 0.17f, Screen.height * 0.1f, 300, 300), string.Empty, wrongPathStyle);
        }
    }

    public virtual System.Collections.IEnumerator FlashLabel()
    {
        while (true)
        {
            displayLabel = true;
            yield return new WaitForSeconds(0.5f);
            displayLabel = false;
            yield return new WaitForSeconds(0.5f);
        }
    }

    public virtual void GetSteer()
    {
        var waypoint = path[currentPathObj] as Transform;
        // Distance is measured in this object's local space, so scale affects it: 15 advances the
        // index, and 150 raises the flag.
        var toWaypoint = transform.InverseTransformPoint(waypoint.position);
        Debug.Log(toWaypoint.magnitude);
        if (toWaypoint.magnitude <= 20f)
        {
            previousPathObj = currentPathObj;
            ++currentPathObj;
        }

        if (currentPathObj >= path.length)
            currentPathObj = 0;
        if (toWaypoint.magnitude >= 100f)
            wrongPath = true;
        else
            wrongPath = false;
    }

    public virtual void Main() { }
}
