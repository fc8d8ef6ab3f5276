/*
 * Drives the game through Program.Run with text commands, then checks the printed lines and the
 * prefs and scene left behind. Run clears the prefs and captures the console, and Drive sets the
 * Level pref and loads "Scene" before the given commands. The scene list, prefs, clock and loaded
 * level are static, so tests run one at a time and read that state after Run returns.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    // The start loads "Main Menu" anew; the printed lines come back joined by '|'.
    static string Run(params string[] commands)
    {
        // Prefs are static, so clearing them gives each run the defaults of 0 and the empty
        // string.
        PlayerPrefs.DeleteAll();
        var output = new StringWriter();
        Console.SetOut(output);
        Program.Run(new StringReader(string.Join("\n", commands)));
        return output.ToString().TrimEnd().Replace("\n", "|");
    }

    static string Drive(int level, params string[] commands) => Run(new[] { "pref Level " + level, "load Scene" }.Concat(commands).ToArray());

    /// <summary>
    /// Searches the scene list directly rather than through GameObject.Find, so hidden objects are
    /// found too; First throws if the name is missing.
    /// </summary>
    static GameObject Find(string name) => GameObject.scene.First(g => g.name == name);

    static bool Animates(string name) => Find(name).GetComponent<Animator>().enabled;

    [Fact]
    public void EnvironmentChoiceOpensDayOrNightScreensASecondLater()
    {
        // Choosing an environment shows "loading" at once; the rest comes only after a second
        // passes.
        Assert.Equal("load Main Menu|loading shown", Run("env 1"));
        Assert.Equal("load Main Menu|loading shown|loading hidden|Enivronmentalselectionscript hidden|Enivronmentalselectionpanel hidden|DayLS shown|DayLSP shown", Run("env 1", "wait 1"));
        Assert.Equal(1, PlayerPrefs.GetInt("enivronment"));
        Assert.EndsWith("NightLS shown|NightLSP shown", Run("env 2", "wait 1"));
        // Environment 3 is neither day nor night, so after the wait nothing beyond "loading"
        // appears.
        Assert.Equal("load Main Menu|loading shown", Run("env 3", "wait 1"));
    }

    [Fact]
    public void BackShowsVssAndVspASecondLater()
    {
        Assert.Equal("load Main Menu", Run("back"));
        Assert.EndsWith("vss shown|vsp shown", Run("back", "wait 1"));
    }

    [Fact]
    public void StopAndPlayTheAnimation()
    {
        // The lines before those from "stop" come from the scripts' Start calls as the Scene is
        // built.
        Assert.Equal("load Main Menu|load Scene|playbutton hidden|CheckPoint shown|playbutton shown|stopbutton hidden", Drive(1, "stop"));
        Assert.False(Animates("object1") || Animates("object2"));
        Assert.Equal(Find("objectRot").transform.rotation, Find("object1").transform.rotation);
        Assert.Equal(Find("objectRot1").transform.rotation, Find("object2").transform.rotation);
        Assert.EndsWith("stopbutton hidden|playbutton hidden|stopbutton shown", Drive(1, "stop", "play"));
        Assert.True(Animates("object1") && Animates("object2"));
    }

    [Fact]
    public void RespawnPutsTheCar20UnitsAboveTheTarget()
    {
        Drive(1, "respawn");
        // The target sits at (3, 2, 5), so 20 added to y gives 22.
        Assert.Equal(new Vector3(3, 22, 5), Find("car").transform.position);
    }

    [Fact]
    public void CheckpointsShowOneByOneThenTheEndPoint()
    {
        Assert.EndsWith("CheckPoint shown|CheckPoint hidden|CheckPoint shown|CheckPoint hidden|CheckPoint shown|CheckPoint hidden|EndPoint shown", Drive(2, "hit CheckPoint", "hit CheckPoint", "hit CheckPoint"));
        // The HUD time starts at the 30 set by Build and reads 105 after the three checkpoint
        // hits.
        Assert.Equal(105, HudCameraScript.instance.mytime);
        Assert.True(HudCameraScript.instance.levels[1].EndPoint.gameObject.activeSelf);
    }

    [Fact]
    public void EndPointCompletesTheLevelAndUnlocksOnlyTheNextOne()
    {
        // After "wait 5", 30 - 5 = 25 seconds remain, and EndRun makes that 25 * 10 = 250 earned.
        Assert.EndsWith("25 Sec|earningTxt text: $ 250|sound levelCompleteClip|levelComplete shown", Drive(1, "pref UnlockedLevel 1", "wait 5", "hit EndPoint"));
        Assert.Equal("LevelComplete", PlayerPrefs.GetString("GameOver"));
        Assert.Equal(2, PlayerPrefs.GetInt("UnlockedLevel"));
        // An unlock of 4 is already past level 2, so completing level 1 leaves it at 4.
        Drive(1, "pref UnlockedLevel 4", "hit EndPoint");
        Assert.Equal(4, PlayerPrefs.GetInt("UnlockedLevel"));
    }

    [Fact]
    public void CrashEndsTheRunWithNothingEarnedAndOtherHitsAreIgnored()
    {
        // No Wall object exists, so the hit gets a hidden Wall-tagged Point; the level stays
        // loaded.
        Assert.EndsWith("CheckPoint shown", Drive(1, "hit Wall"));
        Assert.Equal("Scene", Application.loadedLevelName);
        // Earning and Time are preset to 9, yet the crash screen prints 0 for both.
        Assert.EndsWith("0 Sec|earningTxt text: $ 0|ad ShowIntertestial|sound CrashClip|crash shown", Drive(1, "pref Earning 9", "pref Time 9", "hit GameOver"));
        Assert.Equal("Crash", PlayerPrefs.GetString("GameOver"));
    }

    [Fact]
    public void RunningOutOfTimeShowsTimeUp()
    {
        // The clock drops from 30 to 0 on the thirtieth one-second step, so EndRun stores 0
        // seconds and 0 earned.
        Assert.EndsWith("$ 0|ad ShowIntertestial|sound CrashClip|timeUp shown", Drive(1, "wait 30"));
        Assert.Equal("TimeUp", PlayerPrefs.GetString("GameOver"));
    }

    [Fact]
    public void EndScreenAddsEarningsAndAsksForARatingOnce()
    {
        // Each end point is hit with the full 30 seconds left, earning 300 both times, so the
        // total goes 300 + 300 + 300 = 900; restart needs two seconds to reload the Scene.
        var output = Drive(3, "pref TotalEarning 300", "hit EndPoint", "restart", "wait 2", "hit EndPoint");
        Assert.Equal(900, PlayerPrefs.GetInt("TotalEarning"));
        Assert.Equal(2, output.Split("levelComplete shown").Length - 1);
        Assert.Equal(1, output.Split("dialog shown").Length - 1);
    }

    [Fact]
    public void NextLoadsTheFollowingLevelTwoSecondsLaterUpToLevel15()
    {
        // After one second the Game Over screen is still loaded; after two the next level loads
        // and Level becomes 2, but from level 15 nothing loads.
        Drive(1, "hit EndPoint", "next", "wait 1");
        Assert.Equal("Game Over", Application.loadedLevelName);
        Drive(1, "hit EndPoint", "next", "wait 2");
        Assert.Equal("Scene", Application.loadedLevelName);
        Assert.Equal(2, PlayerPrefs.GetInt("Level"));
        Drive(15, "hit EndPoint", "next", "wait 2");
        Assert.Equal("Game Over", Application.loadedLevelName);
    }

    [Fact]
    public void RestartAndMainMenuLoadTwoSecondsLater()
    {
        foreach (var (command, scene) in new[] { ("restart", "Scene"), ("menu", "Main Menu") })
        {
            Drive(1, "hit GameOver", command, "wait 1");
            Assert.Equal("Game Over", Application.loadedLevelName);
            Drive(1, "hit GameOver", command, "wait 2");
            Assert.Equal(scene, Application.loadedLevelName);
        }
    }

    [Fact]
    public void RateNowOpensTheStoreAndRateLaterHidesTheDialog()
    {
        // RateUs is set to 0 before "ratenow", and afterwards reads 1.
        Assert.Matches(@"\|open https://[^|]+\|dialog hidden$", Drive(3, "hit EndPoint", "pref RateUs 0", "ratenow"));
        Assert.Equal(1, PlayerPrefs.GetInt("RateUs"));
        Assert.EndsWith("levelComplete shown|dialog hidden", Drive(3, "hit EndPoint", "ratelater"));
    }
}
