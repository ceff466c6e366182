/*
 * Plays the game through Host's typed commands, as a player would, and checks panels, button
 * states, saved PlayerPrefs keys, printed output and the activity's ordered calls. The constructor
 * clears the save, the static fields the tests read, the time scale and the volume, captures
 * console output, and then loads the Main scene. Test parallelization is turned off because all of
 * this state is shared across the process. Tests that need a save in place write PlayerPrefs and
 * then call Host.Start again, which reloads Main so its scripts read the new keys.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test plays the scenes that example/ builds, from a clean save and clean static fields.
/// </summary>
public class GameTests
{
    /// <summary>
    /// Collects everything printed: Host's change lines and the stubs' "open:", "sound:" and
    /// "activity:" lines.
    /// </summary>
    readonly StringWriter output = new StringWriter();

    public GameTests()
    {
        // Empties both the saved dictionary and the file, so an earlier test or run cannot leave
        // levels or buses unlocked.
        PlayerPrefs.DeleteAll();
        AndroidJavaObject.calls.Clear();
        Controlmanager.backToLevels = false;
        trigger.inContact = false;
        Levels.levelnum = 0;
        Levels.switchPanel = false;
        Levels.Levelpanelactive = false;
        Time.timeScale = 1;
        AudioListener.volume = 1;
        // Capture starts before Host.Start, so the boot scene's lines are included.
        Console.SetOut(output);
        // The scene settles with zero-length frames, so its scripts have started but no game time
        // has passed; that is why most tests begin with "wait 5".
        Host.Start();
    }

    /// <summary>
    /// A refused line only prints usage, so a mistyped command fails a later assertion instead of
    /// throwing.
    /// </summary>
    static void Play(params string[] lines)
    {
        foreach (string line in lines)
        {
            Host.Run(line);
        }
    }

    /// <summary>
    /// Host.Find gives null for a missing name, and this then throws; tests that expect an object
    /// to be absent call Host.Find directly.
    /// </summary>
    static bool Shown(string name)
    {
        return Host.Find(name).activeSelf;
    }

    static string Text(string name)
    {
        Text text = Host.Find(name).GetComponent<Text>();
        // Null stands for a disabled text, so a hidden text can be told apart from an empty one.
        return text.enabled ? text.text : null;
    }

    static bool Pressable(string name)
    {
        return Host.Find(name).GetComponent<Button>().interactable;
    }

    static void PlayLevel1()
    {
        // The final 2.5 seconds are 125 frames, enough for gameplay to load, which the following
        // check confirms.
        Play("wait 5", "click Play", "click level1", "wait 2.5");
        Assert.NotNull(Host.Find("bus"));
    }

    [Fact]
    public void BootScreenShowsHomeAfterFiveSeconds()
    {
        Assert.True(Shown("loading"));
        Assert.False(Shown("home"));
        // 4.9 seconds is 245 frames; 0.1 more gives 250 frames, or 5 seconds, which is the point
        // at which home must appear.
        Play("wait 4.9");
        Assert.False(Shown("home"));
        Play("wait 0.1");
        Assert.True(Shown("home"));
        Assert.False(Shown("loading"));
    }

    [Fact]
    public void PlayOpensTheLevelList()
    {
        Play("wait 5", "click Play");
        Assert.True(Shown("levelspanel"));
        Assert.False(Shown("home"));
        // The whole list is compared, so exactly one activity call is allowed.
        Assert.Equal(new[] { "StartGameCha" }, AndroidJavaObject.calls);
    }

    [Fact]
    public void GarageOpensTheBusPickerWithItsCamera()
    {
        Play("wait 5", "click Garage");
        Assert.True(Shown("selectcar"));
        Assert.False(Shown("home"));
        Assert.True(Shown("cam"));
        Assert.False(Shown("cam2"));
        Assert.Equal(new[] { "JinCheKuCha" }, AndroidJavaObject.calls);
    }

    [Fact]
    public void RateUsOpensTheStorePageOnHomeAndInALevel()
    {
        string store = "open: https://play.google.com.APP_ID_PLACEHOLDER.";
        Play("wait 5", "click rateus");
        Assert.Contains(store, output.ToString());
        // Clearing the output means the next check can match only the gameplay scene's button.
        output.GetStringBuilder().Clear();
        PlayLevel1();
        Play("click rateus");
        Assert.Contains(store, output.ToString());
    }

    [Fact]
    public void BusPickerCyclesBothWaysAndFlagsLockedBuses()
    {
        // The picker cycles yellow, red, blue and back to yellow; a bus that is not owned shows
        // notEnoughPanel, with img1 for red and img2 for blue.
        Play("wait 5", "click Garage", "click Next");
        Assert.True(Shown("redbus"));
        Assert.True(Shown("notEnoughPanel") && Shown("img1") && !Shown("img2"));
        Play("click Next");
        Assert.True(Shown("bluebus"));
        Assert.True(Shown("notEnoughPanel") && Shown("img2"));
        Play("click Next");
        Assert.True(Shown("yellowbus") && !Shown("redbus") && !Shown("bluebus"));
        Assert.False(Shown("notEnoughPanel") || Shown("img1") || Shown("img2"));
        Play("click prev");
        Assert.True(Shown("bluebus") && !Shown("yellowbus"));
        Play("click prev");
        Assert.True(Shown("redbus") && !Shown("bluebus"));
        Play("click prev");
        Assert.True(Shown("yellowbus") && !Shown("redbus"));
    }

    [Fact]
    public void BusPickerOpensOnTheSavedBus()
    {
        PlayerPrefs.SetInt("Car_3", 1);
        PlayerPrefs.SetInt("color", 3);
        // Reloading makes the picker read Car_3 and color 3, so it opens on the blue bus, which
        // counts as owned.
        Host.Start();
        Play("wait 5", "click Garage");
        Assert.True(Shown("bluebus"));
        Assert.False(Shown("yellowbus") || Shown("notEnoughPanel"));
    }

    [Fact]
    public void SelectChoosesAFreeOrOwnedBusAndBackReturnsHome()
    {
        PlayerPrefs.SetInt("Car_3", 1);
        Host.Start();
        Play("wait 5", "click Garage", "click selectBtn");
        Assert.Equal(1, PlayerPrefs.GetInt("color"));
        Assert.True(Shown("levelspanel"));
        Assert.False(Shown("selectcar"));
        // From yellow, prev wraps to blue, which Car_3 marks as owned, so selecting it saves color
        // 3.
        Play("click levelsBack", "click Garage", "click prev", "click selectBtn");
        Assert.Equal(3, PlayerPrefs.GetInt("color"));
        Assert.True(Shown("levelspanel"));
        Assert.Equal(new[] { "JinCheKuCha", "StartGameCha", "JinCheKuCha", "StartGameCha" }, AndroidJavaObject.calls);
        Play("click levelsBack", "click Garage", "click carBack");
        Assert.True(Shown("home"));
        Assert.False(Shown("selectcar"));
    }

    [Theory]
    [InlineData(1, "Car_2", 1500)]
    [InlineData(2, "Car_3", 2500)]
    public void SelectBuysALockedBusOnlyWhenTheScoreCoversIt(int nexts, string car, int cost)
    {
        // One point short: selecting must leave the score and the car key unchanged and stay on
        // the picker.
        PlayerPrefs.SetInt("score", cost - 1);
        Play("wait 5", "click Garage");
        for (int i = 0; i < nexts; i++)
        {
            Play("click Next");
        }
        Play("click selectBtn");
        Assert.Equal(cost - 1, PlayerPrefs.GetInt("score"));
        Assert.Equal(0, PlayerPrefs.GetInt(car));
        Assert.Equal("QuanPingcheku", AndroidJavaObject.calls[^1]);
        Assert.True(Shown("selectcar"));
        PlayerPrefs.SetInt("score", cost + 100);
        Play("wait 0.02", "click selectBtn");
        // With cost + 100, the purchase leaves exactly 100; for example, 1500 + 100 − 1500 = 100.
        // The saved color is nexts + 1, so one Next gives 2.
        Assert.Equal(100, PlayerPrefs.GetInt("score"));
        Assert.Equal(1, PlayerPrefs.GetInt(car));
        Assert.Equal(nexts + 1, PlayerPrefs.GetInt("color"));
        Assert.True(Shown("levelspanel"));
        Assert.False(Shown("selectcar"));
    }

    [Fact]
    public void LevelListUnlocksLevel1AndSavedLevelsOnly()
    {
        // Only level3 is saved, so level2 must stay locked even though it comes earlier.
        PlayerPrefs.SetString("level3", "unlocked");
        Host.Start();
        Play("wait 5", "click Play");
        Assert.True(Pressable("level1") && !Shown("lock1"));
        Assert.True(Pressable("level3") && !Shown("lock3"));
        Assert.False(Pressable("level2") || !Shown("lock2"));
        Assert.False(Pressable("level25") || !Shown("lock25"));
    }

    [Fact]
    public void ChoosingALevelLoadsGameplayAfterTwoAndAHalfSeconds()
    {
        Play("wait 5", "click Play", "click level1");
        Assert.True(Shown("load"));
        Assert.Equal(1, PlayerPrefs.GetInt("level"));
        Assert.Equal(new[] { "StartGameCha", "LoadingCha" }, AndroidJavaObject.calls);
        // 2.48 seconds is 124 frames, still short of the load; one more 0.02-second frame reaches
        // 2.5 and brings in the gameplay scene.
        Play("wait 2.48");
        Assert.Null(Host.Find("bus"));
        Play("wait 0.02");
        Assert.NotNull(Host.Find("bus"));
    }

    [Fact]
    public void LevelsBackReturnsHome()
    {
        Play("wait 5", "click Play", "click levelsBack");
        Assert.True(Shown("home"));
        Assert.False(Shown("levelspanel"));
    }

    [Fact]
    public void SavedBackFlagOpensTheLevelListOnceAtLoad()
    {
        // The saved flag opens the level list once at load and is reset to 0, so the second reload
        // shows no list.
        PlayerPrefs.SetInt("back", 1);
        Host.Start();
        Assert.True(Shown("levelspanel"));
        Assert.Equal(0, PlayerPrefs.GetInt("back"));
        Host.Start();
        Assert.False(Shown("levelspanel"));
    }

    [Fact]
    public void PauseStopsTheLevelAndResumeGoesOn()
    {
        PlayLevel1();
        Play("click pause");
        Assert.True(Shown("Pausepanel"));
        // A time scale of 0 makes each frame add no game time, so the following "wait 10" cannot
        // bring any timed change due and tips stay shown.
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(0, AudioListener.volume);
        Assert.Equal("PauseCha", AndroidJavaObject.calls[^1]);
        Play("wait 10");
        Assert.True(Shown("tips"));
        Play("click resume");
        Assert.False(Shown("Pausepanel"));
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(1, AudioListener.volume);
    }

    [Fact]
    public void RestartOpensTheLevelListAndHomeTheHomeScreen()
    {
        PlayLevel1();
        Play("click restart");
        // The Levels object exists only in the Main scene, so finding it shows that restart went
        // back to the menus.
        Assert.NotNull(Host.Find("Levels"));
        Assert.True(Shown("levelspanel"));
        Assert.Equal("RestartCha", AndroidJavaObject.calls[^1]);
        Play("click level1", "wait 2.5", "click next", "click level2", "wait 2.5", "click home", "wait 5");
        Assert.True(Shown("home"));
        Assert.False(Shown("levelspanel"));
        Assert.Equal("ChaPing", AndroidJavaObject.calls[^1]);
    }

    /// <summary>
    /// Finishing level 3 unlocks level 4; finishing level 25 gives level 1.
    /// </summary>
    [Theory]
    [InlineData(3, 4)]
    [InlineData(25, 1)]
    public void NextUnlocksTheNextLevelAndOpensTheLevelList(int level, int next)
    {
        PlayerPrefs.SetString("level" + level, "unlocked");
        Host.Start();
        Play("wait 5", "click Play", "click level" + level, "wait 2.5", "click next", "wait 5");
        Assert.Equal(next, PlayerPrefs.GetInt("level"));
        Assert.Equal("unlocked", PlayerPrefs.GetString("level" + next));
        Assert.True(Pressable("level" + next));
        Assert.True(Shown("levelspanel"));
        Assert.False(Shown("home"));
        Assert.Equal("RestartCha", AndroidJavaObject.calls[^1]);
        Play("click levelsBack");
        Assert.True(Shown("levelspanel"));
        Assert.False(Shown("home"));
    }

    [Fact]
    public void ParkingZoneSwapsTheParkIndicator()
    {
        PlayLevel1();
        Play("enter parking");
        Assert.True(Shown("park") && !Shown("park1"));
        Play("exit parking");
        Assert.True(!Shown("park") && Shown("park1"));
    }

    [Fact]
    public void HintsShowForTheirTime()
    {
        PlayLevel1();
        Play("enter hintzone");
        Assert.NotNull(Text("cubetext"));
        // The hint zone is gone at once, because the stub's Destroy removes it without waiting for
        // the end of the frame.
        Assert.Null(Host.Find("hintzone"));
        // The hint stays 4 seconds: 3.98 is 199 frames, and the 200th frame hides it and sets the
        // tips text. Tips then stay for 3 more seconds, split the same way.
        Play("wait 3.98");
        Assert.NotNull(Text("cubetext"));
        Assert.Equal("", Text("tips"));
        Play("wait 0.02");
        Assert.Null(Text("cubetext"));
        Assert.Equal("在停车点p点挂下P挡来完成游戏", Text("tips"));
        Play("wait 2.98");
        Assert.True(Shown("tips"));
        Play("wait 0.02");
        Assert.False(Shown("tips"));
    }

    [Theory]
    [InlineData("hit obstacle")]
    [InlineData("enter barrier")]
    public void CrashShowsTheWarningThenFailsTheLevel(string crash)
    {
        PlayLevel1();
        Play(crash);
        Assert.Contains("sound: bus", output.ToString());
        Assert.True(Shown("crash") && Shown("message"));
        Assert.Equal("哦不…下次要小心……", Text("fwtext"));
        Assert.False(Shown("cantrol"));
        // Only entering the barrier removes it; hitting the obstacle leaves it in place.
        Assert.Equal(crash == "hit obstacle", Host.Find("barrier") != null);
        // The level fails 6 seconds after the crash: 299 frames are not enough and the 300th frame
        // is.
        Play("wait 5.98");
        Assert.False(Shown("levelfail"));
        Play("wait 0.02");
        Assert.True(Shown("levelfail"));
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(0, AudioListener.volume);
        Assert.Equal("failCha", AndroidJavaObject.calls[^1]);
    }

    [Fact]
    public void ObstacleTurnsRedAndIsHarmlessForASecondAfterContact()
    {
        PlayLevel1();
        Play("hit obstacle");
        // On contact all three materials turn red and the obstacle loses its "hit" tag; 0.98
        // seconds later it is still untagged, and after 0.02 more, a full second, it is tagged
        // "hit" again.
        Assert.All(Host.Find("obstacle").GetComponent<Renderer>().materials, m => Assert.Equal(Color.red, m.color));
        Assert.Equal("Untagged", Host.Find("obstacle").tag);
        Play("wait 0.98");
        Assert.Equal("Untagged", Host.Find("obstacle").tag);
        Play("wait 0.02");
        Assert.Equal("hit", Host.Find("obstacle").tag);
    }
}
