// The game's jobs, driven as the example drives them: the scenes it builds, typed
// input for a frame, and what the scripts leave on screen, in PlayerPrefs and on standard output.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    StringWriter output;

    public GameTests()
    {
        File.Delete(PlayerPrefs.path);
        Menu_GUI.isAboutPress = false;
    }

    void Start(RuntimePlatform platform)
    {
        Console.SetOut(output = new StringWriter());
        Program.Start(platform);
    }

    // What the commands wrote, one frame each.
    string[] Do(params string[] commands)
    {
        output.GetStringBuilder().Clear();
        foreach (var command in commands)
            Program.Command(command);
        return output.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);
    }

    static string Texture(string name) => Script<GUITexture>(name).texture.name;

    static T Script<T>(string name) => GameObject.Find(name).GetComponent<T>();

    // Play, and a release off the button fires nothing.
    [Fact]
    public void PlayLoadsTheRaceAfterAnAd()
    {
        Start(RuntimePlatform.Android);
        Do("touch 100 80 Began");
        Assert.Equal("PlayBtn_down", Texture("PlayBtn"));
        Assert.Empty(Do("touch 400 400 Ended"));
        Assert.Equal(new[] { "AdManager: an ad was asked for", "LoadLevel 1" }, Do("touch 100 80 Began", "touch 100 80 Ended"));
        Assert.NotNull(GameObject.Find("Car"));
    }

    // Settings: while they are open no button acts; Back closes them before it quits.
    [Fact]
    public void SettingsOpenAndBackClosesThem()
    {
        Start(RuntimePlatform.WindowsEditor);
        Assert.Contains("AdManager: an ad was asked for", Do("mouse down 100 150", "mouse up 100 150"));
        Assert.True(Menu_GUI.isAboutPress);
        Assert.Empty(Do("mouse down 100 80", "mouse up 100 80", "mouse up 100 220"));
        // The first ButtonTouch closes settings, the other three and mainmenu quit.
        Assert.Equal(4, Do("key Escape").Count(line => line == "Quit"));
        Assert.False(Menu_GUI.isAboutPress);
        Assert.Equal(5, Do("key Escape").Count(line => line == "Quit"));
        Do("send mainmenu settingBtnScript");
        Assert.True(Menu_GUI.isAboutPress);
    }

    // Rate and more games
    [Fact]
    public void RateAndMoreOpenTheStore()
    {
        Start(RuntimePlatform.IPhonePlayer);
        var lines = Do("touch 100 200 Ended", "touch 100 290 Ended", "send mainmenu rateBtnScript", "send mainmenu moreBtnScript");
        Assert.Equal(2, lines.Count(line => line == "AdManager: an ad was asked for"));
        Assert.Equal(2, lines.Count(line => line.StartsWith("OpenURL https://play.google.com/store/apps/details?id=")));
        Assert.Equal(2, lines.Count(line => line.StartsWith("OpenURL https://play.google.com/store/apps/developer?id=")));
    }

    // The best time, and the padding to two digits below 10 only.
    [Fact]
    public void BestTimeFromSecondsInPlayerPrefs()
    {
        File.WriteAllText(PlayerPrefs.path, "time=609\n");
        Start(RuntimePlatform.Android);
        Do("frames 2");
        Assert.Equal("00:10:09", Script<UILabel>("BestTime").text);
    }

    // The loading spinner
    [Fact]
    public void LoadingSpinnerTurnsTwentyDegreesAnOnGUI()
    {
        Start(RuntimePlatform.Android);
        var lines = Do("send mainmenu playBtnScript");
        Assert.Equal("LoadLevel PlayGame", lines[0]);
        var angles = lines.Where(line => line.StartsWith("DrawTexture loading at (720, 0) turned "))
            .Select(line => int.Parse(line.Split(' ').Last())).ToArray();
        Assert.Equal(2, angles.Length);
        Assert.Equal(angles[0] + 20, angles[1]);
        Assert.NotNull(GameObject.Find("Car"));
    }

    // The sound setting: an unset "SoundOn" is off; another name does nothing; the setting
    // outlives a restart; the menu's sounds follow it.
    [Fact]
    public void SoundSettingFlipsAndIsKept()
    {
        Start(RuntimePlatform.Android);
        Do("frames 1");
        Script<Sound_Btn_Script>("SoundBtn").onTouchButton("PlayBtn");
        Assert.Equal("sound_off", Texture("SoundBtn"));
        Assert.Empty(Do("send mainmenu btn_sound", "send mainmenu swipe_sound"));
        Assert.Contains("AdManager: an ad was asked for", Do("touch 650 80 Ended"));
        Assert.Equal("sound_on", Texture("SoundBtn"));

        Start(RuntimePlatform.Android);
        Do("frames 1");
        Assert.Equal("sound_on", Texture("SoundBtn"));
        Assert.Equal(new[] { "PlayOneShot click", "PlayOneShot swipe" }, Do("send mainmenu btn_sound", "send mainmenu swipe_sound"));
        Do("touch 650 80 Ended");
        Assert.Equal("sound_off", Texture("SoundBtn"));
        Assert.Equal("False", PlayerPrefs.GetString("SoundOn"));
    }

    // The pressed look
    [Fact]
    public void BikeButtonLooksPressedOnlyWhileHeldOnIt()
    {
        Start(RuntimePlatform.WindowsEditor);
        var bike = GameObject.Find("BikeBtn").transform;
        Do("mouse down 650 150");
        Assert.Equal(new Vector3(1.2f, 1.2f, 1), bike.localScale);
        Do("mouse hold 10 10");
        Assert.Equal(new Vector3(1, 1, 1), bike.localScale);
        Do("mouse down 650 150", "mouse up 650 150");
        Assert.Equal(new Vector3(1, 1, 1), bike.localScale);
    }

    // Checkpoints: no repeats, another tag changes nothing, and the list outlives a restart.
    [Fact]
    public void CheckpointsAreShownAndKept()
    {
        Start(RuntimePlatform.Android);
        Do("send mainmenu playBtnScript", "enter CP1", "enter CP2");
        Assert.Equal("CP2 Completed", Script<Set_Check_Point>("Car").guitext.text);
        Do("enter CP1", "enter Finish");
        Assert.Equal("CP1 Completed", Script<Set_Check_Point>("Car").guitext.text);
        Assert.Equal("CP1,CP2", PlayerPrefs.GetString("Check_Point"));

        Start(RuntimePlatform.Android);
        Assert.Equal("CP1,CP2", PlayerPrefs.GetString("Check_Point"));
    }

    // The wrong-way label blinks every 0.5 s (five frames, two OnGUI passes each) and stops within 100.
    [Fact]
    public void WrongPathWarningBlinksWhileFarFromTheWaypoint()
    {
        Start(RuntimePlatform.Android);
        Do("send mainmenu playBtnScript", "frames 1");
        var labels = Do("move 0 0 200", "frames 9").Where(line => line.StartsWith("Label"));
        Assert.Equal("WWWWWWWW----------WW", string.Concat(labels.Select(line => line.Contains("Wrong Path") ? 'W' : '-')));
        Assert.DoesNotContain(Do("move 0 0 60"), line => line.StartsWith("Label"));
        Assert.False(WrongPath_Script.wrongPath);
    }

    // From 20 to 100 units nothing changes; within 20 the next waypoint is the target, wrapping
    // after the last.
    [Fact]
    public void WaypointsAdvanceWithinTwentyAndWrap()
    {
        Start(RuntimePlatform.Android);
        Do("send mainmenu playBtnScript", "frames 1");
        var car = Script<WrongPath_Script>("Car");
        Assert.Equal(1, car.currentPathObj);
        Assert.DoesNotContain(Do("move 0 0 150"), line => line.StartsWith("Label"));
        Assert.Equal(1, car.currentPathObj);
        Do("move 0 0 41", "move 60 0 60");
        Assert.Equal(3, car.currentPathObj);
        Do("move 60 0 0");
        Assert.Equal(0, car.currentPathObj);
    }

    // mainmenu's helpers
    [Fact]
    public void MainMenuHelpers()
    {
        foreach (var (platform, mobile) in new[] { (RuntimePlatform.Android, true), (RuntimePlatform.IPhonePlayer, true), (RuntimePlatform.WindowsEditor, false) })
        {
            Start(platform);
            Assert.Equal(mobile, Script<mainmenu>("mainmenu").IsMobile());
        }
        mainmenu.is_child_window_show = true;
        Do("send mainmenu reset", "frames 1");
        Assert.True(mainmenu.is_child_window_show);
        Do("frames 1");
        Assert.False(mainmenu.is_child_window_show);
    }
}
