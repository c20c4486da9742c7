/*
 * Runs the main menu. Button handlers load the game scene, set a flag on Menu_GUI, open store
 * pages or play sounds, and Escape quits the app. Each OnGUI call rebuilds LapTimer.bestTime from
 * the saved time value. Once play is pressed, OnGUI also draws a rotating loading icon in the
 * top-right corner.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class mainmenu : MonoBehaviour
{
    [NonSerialized] public static bool isEnd = true;

    public Texture2D loading;
    public AudioClip click_btnsSound;
    public AudioClip swipeSound;

    private int hour;

    private int min;

    private int sec;

    [NonSerialized]
    public static bool is_child_window_show;

    private bool loadingStatus;

    private float screenWidth;

    private float screenHeight;

    private int spinnerStep;

    public mainmenu()
    {
        screenWidth = Screen.width;
        screenHeight = Screen.height;
    }

    public virtual void Start() { }

    public virtual void Update()
    {
        // Escape quits the app, and on Android the back button also reports as Escape.
        if (Input.GetKeyDown(KeyCode.Escape))
            Application.Quit();
    }

    public virtual void playBtnScript()
    {
        // Set before the scene load so that OnGUI starts drawing the spinner.
        loadingStatus = true;
        Application.LoadLevel("PlayGame");
    }

    public virtual void settingBtnScript()
    {
        Menu_GUI.isAboutPress = true;
    }

    public virtual void moreBtnScript()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Zenvivio");
    }

    public virtual void rateBtnScript()
    {
        Application.OpenURL(
            "https://play.google.com/store/apps/details?id=com.zenvivio.real.offroad.jeep.racing.simulation");
    }

    public virtual void OnGUI()
    {
        // The pivot sits at the centre of the icon rect: at a width of 1000 it is (950, 50), for a
        // rect at (900, 0, 100, 100).
        var pivotX = Screen.width - Screen.width * 0.1f + Screen.width * 0.1f / 2f;
        // A saved value of 125 seconds becomes min 2 and sec 5, which are written as 02 and 05.
        setTime(PlayerPrefs.GetInt("time", 0));
        LapTimer.bestTime = setTimeFormate(hour) + ":" + setTimeFormate(min) + ":";
        LapTimer.bestTime += setTimeFormate(sec);
        var pivotY = Screen.width * 0.1f / 2f;
        if (loadingStatus)
        {
            // spinnerStep also rises after this block, so the icon turns 20 degrees per OnGUI call.
            // OnGUI can run several times per frame.
            GUIUtility.RotateAroundPivot(spinnerStep++ * 10, new Vector2(pivotX, pivotY));
            GUI.DrawTexture(
                new Rect(Screen.width - Screen.width * 0.1f, 0.0f, Screen.width * 0.1f,
                    Screen.width * 0.1f), loading);
        }

        ++spinnerStep;
    }

    public virtual void btn_sound()
    {
        // Plays only when the stored SoundOn string is exactly True.
        if (PlayerPrefs.GetString("SoundOn") == "True")
            GetComponent<AudioSource>().PlayOneShot(click_btnsSound);
    }

    public virtual object setTimeFormate(float time)
    {
        // Values up to 9 get a leading zero, so 7 becomes "07", while larger values are returned
        // as the number itself.
        return time <= 9.0 ? "0" + time : (object) time;
    }

    public virtual void setTime(float time)
    {
        sec = (int)(time % 60.0);
        // Dividing the whole value by 60 gives total minutes, so 3725 seconds gives min 62.
        min = (int)(time / 60.0);
    }

    public virtual void swipe_sound()
    {
        if (PlayerPrefs.GetString("SoundOn") == "True")
            GetComponent<AudioSource>().PlayOneShot(swipeSound);
    }

    /// <summary>
    /// True only on iPhone or Android players.
    /// </summary>
    public virtual bool IsMobile()
    {
        return Application.platform == RuntimePlatform.IPhonePlayer ||
               Application.platform == RuntimePlatform.Android;
    }

    /// <summary>
    /// Clears is_child_window_show 0.2 seconds after it is started as a coroutine.
    /// </summary>
    public virtual IEnumerator reset()
    {
        yield return new WaitForSeconds(0.2f);
        is_child_window_show = false;
    }

    public virtual void Main() { }
}
