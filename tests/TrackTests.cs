/*
 * Loads the track scene at a chosen level and checks its clock, crashes, parking, star rating,
 * delivery cutscenes, checkpoints and moving markers through commands and the Track and Game
 * state. Level writes the level and unlock prefs before the load, so the scene starts with them.
 * Frozen reads whether the van's rigidbody is kinematic. Yaw gives the heading from the Arrow to a
 * target so it can be compared with the arrow's own angle.
 */
using System;
using UnityEngine;
using Xunit;
using static Play;

public class TrackTests
{
    static void Level(int level, int unlocked)
    {
        Start("pref levelCondiotions " + level, "pref Level " + unlocked, "load 2", "wait 0.1");
    }

    static bool Frozen { get { return Get<Rigidbody>("NewsVan").isKinematic; } }

    /// <summary>
    /// Atan2 of x over z gives a heading about the y axis that is 0 along +z and 90 along +x. For
    /// example, a target 1 to the right and 1 ahead gives 45.
    /// </summary>
    static float Yaw(string target)
    {
        Vector3 d = Obj(target).transform.position - Obj("Arrow").transform.position;
        return (float)(Math.Atan2(d.x, d.z) * 180 / Math.PI);
    }

    [Fact]
    public void ClockRunsUntilPausedAndEndsTheLevelOnceAtLeveTime()
    {
        Level(1, 1);
        Run("wait 1");
        // One second after the 0.1 s warm-up the Timer reads 1.1, so it counts from the load. With
        // pause set it must hold 1.1 through another second.
        Assert.Equal(1.1, Track.Timer, 2);
        Track.pause = true;
        Run("wait 1");
        Assert.Equal(1.1, Track.Timer, 2);
        Track.pause = false;
        // Setting leveTime to 2 makes the limit reachable within the next 2 s. The level must end
        // once with the clock stopped at 2, the controls hidden and the game-over panel at y 0.
        Game.leveTime = 2;
        Run("wait 2");
        Assert.True(Track.timeOver && Track.gameOver);
        Assert.False(Track.starttime);
        Assert.Equal(2, Track.Timer, 1);
        Assert.False(Obj("Controls").activeSelf);
        Assert.Equal(0, Pos("GameOver").y, 3);
        Assert.Equal(0, Host.errors);
    }

    [Fact]
    public void HittingAHurdleEndsTheGameOnceWithNoTimeOverAfter()
    {
        Level(1, 1);
        // A hit with the water tank is not a crash, but a hurdle is. A traffic car hit right after
        // must not end the game again, as the single vibrate line shows.
        Run("hit NewsVan WaterTank");
        Assert.False(Track.crashed);
        Run("hit NewsVan Hurdle", "hit NewsVan TrafficCar", "wait 1.1");
        Assert.True(Track.crashed && Track.gameOver);
        Assert.Equal(1, Count("vibrate"));
        Assert.False(Obj("Controls").activeSelf);
        Assert.Equal(0, Pos("GameOver").y, 3);
        // After a crash, a limit of 1 that has already passed must not also raise timeOver.
        Game.leveTime = 1;
        Run("wait 0.5");
        Assert.False(Track.timeOver);
        Assert.Equal(0, Host.errors);
    }

    [Fact]
    public void CrashWhilePausedEndsTheGameAfterADelay()
    {
        Level(1, 1);
        // While paused, a crash still ends the game, but only after a delay between 1.2 and 1.4 s.
        Track.pause = true;
        Run("hit NewsVan TrafficCar", "wait 1.2");
        Assert.False(Track.gameOver);
        Run("wait 0.2");
        Assert.True(Track.crashed && Track.gameOver);
        Assert.Equal(1, Count("vibrate"));
        Assert.Equal(0, Host.errors);
    }

    [Fact]
    public void ParkingEndsLevelOneWithTheReporterScene()
    {
        Level(1, 1);
        // Parking on level 1 must at once freeze the van, stop the clock, hide the controls, pause
        // audio and save Level 2. The reporter scene starts 2.1 s later with the chase camera off.
        // The reporter walks to a z of about 4.72 over 4 s, then the camera returns before the
        // complete panel and its single ad.
        Run("enter PakingPoint NewsVan/Colliders");
        Assert.True(Frozen);
        Assert.False(Track.starttime);
        Assert.False(Obj("Controls").activeSelf);
        Assert.True(AudioListener.pause);
        Assert.Equal(2, PlayerPrefs.GetInt("Level"));
        Run("wait 2.1");
        Assert.True(Obj("reporter").activeSelf);
        Assert.False(Obj("RCCCamera").activeSelf);
        Run("wait 4");
        Assert.Equal(4.72, Pos("reporter/reporterWalk").z, 1);
        Assert.False(Obj("reporter").activeSelf);
        Assert.True(Obj("RCCCamera").activeSelf);
        Run("wait 1.7");
        Assert.Equal(0, Pos("LevelComplete").y, 3);
        Assert.Equal(1, Count("ad: chartboost"));
        Assert.True(Obj("star1").activeSelf);
        Assert.Equal(0, Host.errors);
    }

    /// <summary>
    /// Each row gives the level, the saved unlock, the Timer at parking, that level's hurdle
    /// object, the Level expected afterwards and the index of the star that shows. Level 3 with 5
    /// unlocked keeps 5, 9 of 9 unlocks 10, and 10 of 10 stays at 10. Timers of 10, 50 and 100 s
    /// show the stars at indexes 0, 1 and 2.
    /// </summary>
    [Theory]
    [InlineData(3, 5, 50f, 2, 5, 1)]
    [InlineData(9, 9, 100f, 8, 10, 2)]
    [InlineData(10, 10, 10f, 10, 10, 0)]
    public void ParkingUnlocksOnlyAfterTheHighestLevelAndRatesByThirds(int level, int unlocked, float timer, int hurdle, int nowUnlocked, int star)
    {
        Level(level, unlocked);
        Track.Timer = timer;
        Run("enter PakingPoint NewsVan/Colliders");
        Assert.Equal(nowUnlocked, PlayerPrefs.GetInt("Level"));
        Run("wait 2.1");
        Assert.False(Obj("NewsVan").activeSelf);
        Assert.True(Obj("levelHurdle0").activeSelf && Obj("levelHurdle" + hurdle).activeSelf);
        Run("wait 9.7");
        Assert.True(Obj("NewsVan").activeSelf);
        Assert.Equal(0, Pos("LevelComplete").y, 3);
        // Only level 10 has no next button.
        Assert.Equal(level < 10, Obj("LevelComplete/nextbtn").activeSelf);
        for (int i = 0; i < 3; i++) Assert.Equal(i == star, Obj("star" + (i + 1)).activeSelf);
        Assert.Equal(0, Host.errors);
    }

    [Fact]
    public void TheSpotIgnoresOtherObjectsAndAnyoneAfterAGameOver()
    {
        Level(1, 1);
        // An object other than the van must log the line GAmeOver. After a hurdle crash, the van's
        // own entry must not freeze it, start the reporter or raise Level.
        Run("enter PakingPoint WaterTank");
        Assert.Contains("GAmeOver", Host.lines);
        Run("hit NewsVan Hurdle", "enter PakingPoint NewsVan/Colliders", "wait 3");
        Assert.False(Frozen);
        Assert.False(Obj("reporter").activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("Level"));
        Assert.Equal(0, Host.errors);
    }

    [Fact]
    public void LevelNineStopsAtTheDeliveryPointFirst()
    {
        Level(9, 9);
        // On level 9 the arrow first points at the delivery point, and Yaw turns the offset into
        // the angle that eulerAngles.y must match.
        Assert.Equal(Yaw("DeliveryPoint"), Obj("Arrow").transform.eulerAngles.y, 2);
        // Entering freezes the van, hides the controls and lifts the timer out of view to y 15.
        // Two seconds later the fire and crowd show, and the reporters walk to z 4.72. About 6.2 s
        // in, the scene hides, the timer returns to 1.43, the controls and clock resume, the van
        // is freed and the arrow turns to the parking point.
        Run("enter DeliveryPoint NewsVan/Colliders", "wait 0.2");
        Assert.True(Frozen);
        Assert.False(Obj("Controls").activeSelf);
        Assert.Equal(15, Pos("Timer").y, 3);
        Run("wait 2");
        Assert.True(Obj("buildingFire").activeSelf && Obj("levelHurdle7/crowd").activeSelf);
        Run("wait 4.2");
        Assert.Equal(4.72, Pos("levelHurdle7/reporters").z, 1);
        Assert.False(Obj("levelHurdle7").activeSelf);
        Assert.Equal(1.43, Pos("Timer").y, 3);
        Assert.True(Track.starttime && Obj("Controls").activeSelf);
        Assert.False(Frozen);
        Assert.Equal(Yaw("PakingPoint"), Obj("Arrow").transform.eulerAngles.y, 2);
        Assert.Equal(0, Host.errors);
    }

    [Fact]
    public void LevelTenCallTriggerPlaysTheAccidentThenFreesTheVan()
    {
        Level(10, 10);
        // Level 10 starts its accident from callTrigger rather than an entry. The van and camera
        // are hidden while the accident and hurdles 0 and 9 show. Eight seconds later hurdle 11
        // replaces them, the van and controls return and arrowPos is off.
        Run("send DeliveryPoint callTrigger", "wait 2.1");
        Assert.True(Obj("firstAccident").activeSelf && Obj("levelHurdle0").activeSelf && Obj("levelHurdle9").activeSelf);
        Assert.False(Obj("NewsVan").activeSelf || Obj("RCCCamera").activeSelf);
        Run("wait 8");
        Assert.True(Obj("levelHurdle11").activeSelf && Obj("NewsVan").activeSelf && Obj("Controls").activeSelf);
        Assert.False(Obj("levelHurdle9").activeSelf || Obj("levelHurdle0").activeSelf);
        Assert.False(Frozen || Game.arrowPos);
        Assert.Equal(0, Host.errors);
    }

    [Fact]
    public void OnOtherLevelsTheDeliveryPointLetsTheVanGoAtOnce()
    {
        Level(2, 2);
        // On level 2 the delivery point must neither freeze the van nor play either cutscene.
        Run("enter DeliveryPoint NewsVan/Colliders");
        Assert.False(Frozen);
        Run("wait 3");
        Assert.False(Obj("buildingFire").activeSelf || Obj("firstAccident").activeSelf);
        Assert.True(Obj("NewsVan").activeSelf);
        Assert.Equal(0, Host.errors);
    }

    [Fact]
    public void CheckpointsCountOnceInOrder()
    {
        Level(1, 1);
        // Entering CheckPoint1 twice counts once. It sets the respawn position z to 25 and
        // rotation y to 30, hides that checkpoint and shows the next. allCheckPoints is set only
        // at the third.
        Run("enter CheckPoints/CheckPoint1 NewsVan/Colliders", "enter CheckPoints/CheckPoint1 NewsVan/Colliders");
        Assert.Equal(1, Game.checkPointCounter);
        Assert.True(Get<AudioSource>("collectSound").isPlaying);
        Assert.Equal(25, Game.carRespawnPos.z, 3);
        Assert.Equal(30, Game.carRespawnRot.y, 3);
        Assert.False(Obj("CheckPoints/CheckPoint1").activeSelf);
        Assert.True(Obj("CheckPoints/CheckPoint2").activeSelf);
        Assert.False(Game.allCheckPoints);
        Run("enter CheckPoints/CheckPoint2 NewsVan/Colliders", "enter CheckPoints/CheckPoint3 NewsVan/Colliders");
        Assert.Equal(3, Game.checkPointCounter);
        Assert.True(Game.allCheckPoints);
        Assert.Equal(0, Host.errors);
    }

    [Fact]
    public void MarkersBobAndTheBeaconBlinks()
    {
        Level(1, 1);
        // Extremes are tracked over 110 frames, about 2.2 s. The back values are gathered only
        // after the far extreme, 2 for the parking marker and -15 for the hint arrow, has been
        // hit, so reaching 0 afterwards proves a return. The beacon's alpha must be seen at both 1
        // and 0.5.
        float parkingTop = 0, parkingBack = 9, hintBottom = 0, hintBack = -99;
        bool full = false, half = false;
        for (int i = 0; i < 110; i++)
        {
            Run("wait 0.02");
            float parking = Pos("PakingPoint").y, hint = Pos("HintArrow").y;
            parkingTop = Math.Max(parkingTop, parking);
            if (parkingTop == 2) parkingBack = Math.Min(parkingBack, parking);
            hintBottom = Math.Min(hintBottom, hint);
            if (hintBottom == -15) hintBack = Math.Max(hintBack, hint);
            full |= Get<tk2dSprite>("Beacon").color.a == 1;
            half |= Get<tk2dSprite>("Beacon").color.a == 0.5f;
        }
        Assert.Equal(2, parkingTop);
        Assert.Equal(0, parkingBack, 3);
        Assert.Equal(-15, hintBottom);
        Assert.Equal(0, hintBack, 3);
        Assert.True(full && half);
        Assert.Equal(0, Host.errors);
    }

    [Fact]
    public void TheWolfRunsOnlyForTheDriver()
    {
        Level(1, 1);
        // The wolf must stay at x 0 for 5 s after a non-van object enters, and still 0.4 s after
        // the van enters. By about 4.6 s it has run to x -484.8.
        Run("enter WolfTrigger WaterTank", "wait 5");
        Assert.Equal(0, Pos("STANDARD_WOLF3").x);
        Run("enter WolfTrigger NewsVan/Colliders", "wait 0.4");
        Assert.Equal(0, Pos("STANDARD_WOLF3").x);
        Run("wait 4.2");
        Assert.Equal(-484.8, Pos("STANDARD_WOLF3").x, 2);
        Assert.Equal(0, Host.errors);
    }
}
