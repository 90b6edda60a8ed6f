/*
 * Plays the level 2 scene through scripted commands and checks the hose, the tank refill, the
 * camera button and the cement-patch goal by reading shared game state. Each test starts a fresh
 * world with Start, then alternates Run calls with asserts, so each assert reads the state reached
 * after the simulated waits before it.
 */
using UnityEngine;
using Xunit;
using static Play;

public class FireTruckTests
{
    [Fact]
    public void SprayingEmptiesTheTankToTheWarningThenEndsTheGameOnce()
    {
        Start("load 2", "wait 0.1");
        // The tank reads full, 1, before spraying; the later readings, 0.3 after 14 s and 0 after
        // 21 s, fit a drain of about 0.05 per second once startWater is sent.
        Assert.Equal(1, Game.decreaseWater);
        Run("send FireTruck startWater");
        Assert.True(Get<ParticleSystem>("waterParticles").isPlaying && Get<ParticleSystem>("waterParticles/jet3").isPlaying);
        Run("wait 14");
        Assert.Equal(0.3, Game.decreaseWater, 2);
        // While the water is above the warning level, the refill prompt stays hidden at scale 0.
        // Two seconds later, near 0.2 left, it must show at scale 2 with reFill on.
        Assert.Equal(0, Scale("waterRefillTxt"));
        Assert.False(Game.reFill);
        Run("wait 2");
        Assert.Equal(2, Scale("waterRefillTxt"));
        Assert.True(Game.reFill);
        Run("wait 5");
        // Running dry must set both crashed and gameOver. Exactly one vibrate line must be logged,
        // even though the hose was left running for seconds past empty.
        Assert.Equal(0, Game.decreaseWater);
        Assert.True(Track.crashed && Track.gameOver);
        Assert.Equal(1, Count("vibrate"));
        Assert.Equal(0, Host.errors);
    }

    [Fact]
    public void TheWaterTankRefillsWhileTheHoseWaits()
    {
        Start("load 2", "wait 0.1", "send FireTruck startWater");
        // Setting the level straight to 0.2 skips the long drain; one 0.02 s frame is enough for
        // reFill to turn on.
        Game.decreaseWater = 0.2f;
        Run("wait 0.02");
        Assert.True(Game.reFill);
        // Refilling starts when the truck's colliders enter WaterTank. A rise from 0.2 to 0.45 in
        // one second fits about 0.25 per second, so 2.3 s more gives about 1.03, which must cap at
        // exactly 1.
        Run("enter WaterTank FireTruck/Colliders", "wait 1");
        Assert.True(Game.showWaterBar);
        Assert.Contains("ni hu", Host.lines);
        Assert.Equal(0.45, Game.decreaseWater, 2);
        Run("wait 2.3");
        Assert.Equal(1, Game.decreaseWater, 2);
        Assert.True(Game.fullWater);
        Assert.False(Game.showWaterBar);
        // One more frame passes after the tank is full before reFill and the prompt are read as
        // cleared.
        Run("wait 0.02");
        Assert.False(Game.reFill);
        Assert.Equal(0, Scale("waterRefillTxt"));
        Assert.Equal(0, Host.errors);
    }

    [Fact]
    public void HosePowerRisesUntilItEmitsAndStopsWithTheWater()
    {
        Start("load 2", "wait 0.1", "send FireTruck startWater", "wait 0.02");
        ParticleSystem jet = Get<ParticleSystem>("waterParticles/jet1");
        // Right after startWater the jet is not emitting yet. Power must build over about two
        // seconds until its start speed reaches 20 and emission turns on.
        Assert.False(jet.enableEmission);
        Run("wait 2");
        Assert.Equal(20, jet.startSpeed, 1);
        Assert.True(jet.enableEmission);
        Run("key U");
        Assert.False(Get<Renderer>("waterParticles").enabled);
        Run("send FireTruck stopWater", "wait 1");
        Assert.False(Get<ParticleSystem>("waterParticles").isPlaying || jet.isPlaying);
        Assert.False(Get<Hose>("FireTruck").consumeWater);
        // About 2.02 s of spraying at roughly 0.05 per second leaves 0.9. Reading 0.9 a full
        // second after stopWater shows that water use stopped with the particles.
        Assert.Equal(0.9, Game.decreaseWater, 2);
        Assert.Equal(0, Host.errors);
    }

    [Fact]
    public void TheCameraButtonTogglesTheRig()
    {
        Start("load 2", "wait 0.1", "send FireTruck changeCamPos");
        // The first press leaves cameraCounter at 2 and camera mode 1; the second press brings
        // both back to 0, so the button toggles between two states.
        Assert.Equal(2, Game.cameraCounter);
        Assert.Equal(1, Get<RCCCamManager>("RCCCamera").cameraMode);
        Run("send FireTruck changeCamPos");
        Assert.Equal(0, Game.cameraCounter);
        Assert.Equal(0, Get<RCCCamManager>("RCCCamera").cameraMode);
    }

    [Fact]
    public void RollingFifteenPatchesWinsTheLevel()
    {
        // The prefs pick level 2 under the levelCondiotions key, spelled as the game reads it, and
        // unlock it before the scene loads.
        Start("pref levelCondiotions 2", "pref Level 2", "load 2", "wait 0.1");
        // The roller entering patch1 twice and the van entering patch2 must count as a single
        // patch, so repeats and other vehicles are ignored.
        Run("enter CementPatches/patch1 RoadRoller/Colliders", "enter CementPatches/patch1 RoadRoller/Colliders", "enter CementPatches/patch2 NewsVan/Colliders");
        Assert.Equal(1, Game.countColliders);
        // After one patch the cement scale must be 0.2 and the sand scale 0.9, while patch4 is
        // still hidden.
        Assert.Equal(0.2, Game.cementScale, 3);
        Assert.Equal(0.9, Game.sandScale, 3);
        Assert.False(Obj("CementPatches/patch4").activeSelf);
        // Patches 2 to 15 follow, with a 2.1 s pause after patches 3, 6, 9, 12 and 15, making
        // fifteen rolled patches in all.
        for (int i = 2; i <= 15; i++)
        {
            Run("enter CementPatches/patch" + i + " RoadRoller/Colliders");
            if (i % 3 == 0) Run("wait 2.1");
        }
        Assert.True(Obj("CementPatches/patch18").activeSelf);
        Assert.True(Get<Rigidbody>("NewsVan").isKinematic);
        // The win must freeze the van and raise the saved Level from 2 to 3 at once; the complete
        // panel and the single Chartboost ad only come after further waits.
        Assert.Equal(3, PlayerPrefs.GetInt("Level"));
        Run("wait 9");
        Assert.Equal(0, Pos("LevelComplete").y, 3);
        Run("wait 2");
        Assert.Equal(1, Count("ad: chartboost"));
        Assert.Equal(0, Host.errors);
    }
}
