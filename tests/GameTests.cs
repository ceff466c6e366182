using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test plays the scenes that example/ builds, from a clean save and clean static fields.
/// </summary>
public class GameTests
{
    readonly StringWriter output = new StringWriter();

    public GameTests()
    {
        PlayerPrefs.DeleteAll();
        AndroidJavaObject.calls.Clear();
        Controlmanager.r = false;
        trigger.r1 = false;
        Levels.levelnum = 0;
        Levels.switchPanel = false;
        Levels.Levelpanelactive = false;
        Time.timeScale = 1;
        AudioListener.volume = 1;
        Console.SetOut(output);
        Host.Start();
    }

    static void Play(params string[] lines)
    {
        foreach (string line in lines)
        {
            Host.Run(line);
        }
    }

    static bool Shown(string name)
    {
        return Host.Find(name).activeSelf;
    }

    [Fact]
    public void BootScreenShowsHomeAfterFiveSeconds()
    {
        Assert.True(Shown("loading"));
        Assert.False(Shown("home"));
        Play("wait 4.9");
        Assert.False(Shown("home"));
        Play("wait 0.1");
        Assert.True(Shown("home"));
        Assert.False(Shown("loading"));
    }
}
