/*
 * Drives the main menu and level-select scenes with timed commands and checks the intro animation,
 * the quit box, the locks drawn from the saved Level pref and the typed briefing. Typed reads the
 * text the typing effect has produced so far, so its asserts pin down how much of a briefing has
 * appeared by a given time.
 */
using UnityEngine;
using Xunit;
using static Play;

public class MenuTests
{
    const string Briefing1 = "Steer Mini Truck to Pick up News Reporter";
    const string Briefing2 = "Drive News Van to a Car Accident Incident";

    static string Typed() { return Get<tk2dTextMesh>("AutoTyping").text; }

    [Fact]
    public void IntroBringsTheMenuInAndPlayOpensTheLevelSelect()
    {
        // Audio is muted before the scene starts so the test can see that the menu itself unpauses
        // it and restores full volume.
        AudioListener.pause = true;
        AudioListener.volume = 0;
        Start("wait 3");
        // By 3 s the intro must be finished: Play and RateUs rest in their final places, and the
        // logo is at scale 1 with its z angle at 1080 degrees, three whole turns.
        Assert.Equal(2.26, Pos("Play").x, 3);
        Assert.Equal(-1.35, Pos("Play").y, 3);
        Assert.Equal(0, Pos("RateUs").x, 3);
        Assert.Equal(-1.35, Pos("RateUs").y, 3);
        Assert.Equal(1, Scale("logo"), 3);
        Assert.Equal(1080, Obj("logo").transform.eulerAngles.z, 3);
        Assert.Equal(45, Application.targetFrameRate);
        Assert.Equal(0, QualitySettings.vSyncCount);
        Assert.False(AudioListener.pause);
        Assert.Equal(1, AudioListener.volume);
        Run("send MainMenu playGame", "wait 0.02");
        Assert.NotNull(Obj("Levels"));
        Assert.Equal(0, Host.errors);
    }

    [Fact]
    public void EscapeAsksBeforeQuitting()
    {
        // Escape must bring the quit box to y 0 and shrink the menu buttons to 0 within 2 s. After
        // that, nofunc must lift the box back to 15 and restore logo, RateUs and exit to scale 1.
        Start("wait 3", "key Escape", "wait 2");
        Assert.Equal(0, Pos("MainBox").y, 3);
        foreach (string button in new[] { "Play", "logo", "RateUs", "exit" }) Assert.Equal(0, Scale(button), 3);
        Run("send MainMenu nofunc", "wait 1.6");
        Assert.Equal(15, Pos("MainBox").y, 3);
        foreach (string button in new[] { "logo", "RateUs", "exit" }) Assert.Equal(1, Scale(button), 3);
        // Play pulses, so it is not read at a single moment. Sampling 60 frames, about 1.2 s,
        // keeps its lowest and highest scale, and the starting values 2 and 0 are replaced by the
        // first sample.
        float low = 2, high = 0;
        for (int i = 0; i < 60; i++)
        {
            Run("wait 0.02");
            low = System.Math.Min(low, Scale("Play"));
            high = System.Math.Max(high, Scale("Play"));
        }
        Assert.True(low <= 1.001f && high >= 1.099f, "Play pulses between 1 and 1.1");
        // The yes button must quit, which shows in the host's quit flag.
        Run("send MainMenu yesfunc");
        Assert.True(Host.quit);
        Assert.Equal(0, Host.errors);
    }

    [Fact]
    public void RateAndPlayWaitWhileTheQuitBoxIsUp()
    {
        // While the quit box is up, rateUs and playGame must do nothing: no store line is logged
        // and MainMenu stays loaded. After nofunc, the same rateUs logs once.
        Start("key Escape", "send MainMenu rateUs", "send MainMenu playGame", "wait 0.1");
        Assert.Equal(0, Count("store: rate us page"));
        Assert.NotNull(Obj("MainMenu"));
        Run("send MainMenu nofunc", "send MainMenu rateUs");
        Assert.Equal(1, Count("store: rate us page"));
    }

    [Fact]
    public void FreshSaveUnlocksLevelOneAndTypesItsBriefing()
    {
        // A fresh save reads Level 1, so only lock1 is hidden.
        Start("send MainMenu playGame", "wait 0.02");
        Assert.Equal(1, PlayerPrefs.GetInt("Level"));
        Assert.False(Obj("lock1").activeSelf);
        Assert.True(Obj("lock2").activeSelf);
        // The briefing types after a delay. It is still empty at about 0.92 s and complete by
        // about 3.52 s.
        Run("wait 0.9");
        Assert.Equal("", Typed());
        Run("wait 2.6");
        Assert.Equal(Briefing1, Typed());
        // With no level chosen, every level button rests at 0.9.
        for (int i = 1; i <= 10; i++) Assert.Equal(0.9, Scale("level" + i), 3);
        Assert.Equal(0, Host.errors);
    }

    [Fact]
    public void SavedLevelsAreUnlockedAndAChoiceRetypesTheBriefing()
    {
        // Saved Level 4 hides locks 1 to 4 only, and with levelCondiotions 3 the briefing being
        // typed is the one starting with A Bank.
        Start("pref Level 4", "pref levelCondiotions 3", "load 1", "wait 1.5");
        Assert.StartsWith("A Bank", Typed());
        for (int i = 1; i <= 10; i++) Assert.Equal(i > 4, Obj("lock" + i).activeSelf);
        // Choosing level 2 must clear the old text and retype. After 1.2 s only the first letters
        // show, and the full text is there 2.5 s later. The chosen button grows to 1.1 while the
        // others stay at 0.9.
        Run("send Levels levelcheck 2", "wait 1.2");
        Assert.StartsWith("Dri", Typed());
        Assert.DoesNotContain("Bank", Typed());
        Run("wait 2.5");
        Assert.Equal(Briefing2, Typed());
        Assert.Equal(1.1, Scale("level2"), 3);
        Assert.Equal(0.9, Scale("level1"), 3);
        Assert.Equal(0, Host.errors);
    }

    [Fact]
    public void OkOnAnUnlockedLevelLoadsTheTrack()
    {
        // Level 3 is unlocked, so OK shows one interstitial, opens the loading screen and shrinks
        // the buttons to 0. A bar clip width between 0.3 and 0.7 after 0.5 s means loading is
        // shown part way, and the track is up 0.6 s later with levelCondiotions saved as 3.
        Start("pref Level 3", "load 1", "wait 3.5", "send Levels levelcheck 3", "send Levels btnLevel", "wait 0.5");
        Assert.Equal(1, Count("ad: interstitial"));
        Assert.True(Obj("LoadingMenu").activeSelf);
        Assert.Equal(0, Scale("okBtn"));
        Assert.Equal(0, Scale("backBtn"));
        Assert.Equal(0, Scale("level3"));
        Assert.InRange(Get<tk2dClippedSprite>("LoadingMenu/Bar").ClipRect.width, 0.3f, 0.7f);
        Run("wait 0.6");
        Assert.NotNull(Obj("Track"));
        Assert.Equal(3, PlayerPrefs.GetInt("levelCondiotions"));
        Assert.Equal(0, Host.errors);
    }

    [Fact]
    public void OkOnALockedLevelDoesNothing()
    {
        // Level 5 is above the saved 3, so OK must show no ad, keep the loading screen hidden,
        // stay on Levels and leave levelCondiotions at 0.
        Start("pref Level 3", "load 1", "wait 0.1", "send Levels levelcheck 5", "send Levels btnLevel", "wait 1.5");
        Assert.Equal(0, Count("ad: interstitial"));
        Assert.False(Obj("LoadingMenu").activeSelf);
        Assert.NotNull(Obj("Levels"));
        Assert.Equal(0, PlayerPrefs.GetInt("levelCondiotions"));
    }

    [Fact]
    public void EscapeGoesBackToTheMenu()
    {
        // On the level select, Escape must return to the main menu within one frame.
        Start("load 1", "wait 0.1", "key Escape", "wait 0.02");
        Assert.NotNull(Obj("MainMenu"));
        Assert.Equal(0, Host.errors);
    }
}
