/*
 * Plays each job end to end. A test starts a scene with chosen saved ints and feeds command lines
 * such as clicks, key presses, moves and waits through the inherited helpers. It then checks which
 * objects are shown, texts, saved ints, positions and the lines printed to the console. Every test
 * begins from a fresh Start, so saved values, time scale and held keys from an earlier test do not
 * carry over. Paired waits bracket when a change happens: one falls just short and the next passes
 * it.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>One test a job of shared/jobs.md, played through the example's scenes and commands.</summary>
public class Jobs : Play
{
    [Fact]
    public void StartUpKeepsTheScreenOnAndLoadsTheMenuAfterThreeSeconds()
    {
        // Set to 30 first so the next assert shows the splash scene itself turned sleep off, not a
        // leftover value.
        Screen.sleepTimeout = 30;
        Start("Splash");
        Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
        // 2.9 s keeps the splash and 0.1 s more reaches the menu, which pins the switch to three
        // seconds.
        Run("wait 2.9");
        Assert.Equal("Splash", Scene);
        Run("wait 0.1");
        Assert.Equal("Main Menu", Scene);
    }

    [Fact]
    public void MainMenuPlaysAsksForAdsShowsTheBankAndAnswersItsButtons()
    {
        Start("Main Menu", ("RealAirTime", 700));
        Assert.Equal(1, Count("sound: Music"));
        Assert.Equal(1, Count("ad: banner top right"));
        Assert.Equal(1, Count("ad: interstitial"));
        // Holding Escape opens the exit dialog, and RateUs and More each open the store page, so
        // that line is counted twice.
        Run("press Escape", "wait 0.02", "click MenuManager RateUs", "click MenuManager More");
        Assert.Equal("700", Text("Score"));
        Assert.True(Shown("Exit"));
        Assert.Equal(2, Count("open: https://play.google.com/store/"));
        Run("release Escape", "click MenuManager ExitNo");
        Assert.False(Shown("Exit"));
        // Play shows the loading screen, and 1.5 s later the vehicle screen is up while the start
        // menu and loading screen are gone.
        Run("click MenuManager ExitYes", "click MenuManager Play");
        Assert.Equal(1, Count("quit"));
        Assert.True(Shown("Loading"));
        Run("wait 1.5");
        Assert.True(Shown("Vehicle") && Shown("VehicleScript"));
        Assert.False(Shown("Start Menu") || Shown("Loading"));
    }

    [Fact]
    public void ScreensSwitchOnlyAlongTheirPathsWithTheLoadingScreenForTwoSeconds()
    {
        Start("Main Menu");
        // Level cannot be reached from the main screen, so the first click changes nothing and
        // only Start Menu opens.
        Run("click Canvas LoadCanvas Level", "click Canvas LoadCanvas Start Menu");
        Assert.True(Shown("Start Menu"));
        Assert.False(Shown("Level") || Shown("Loading"));
        // Entering Vehicle brings the loading screen with it, and that screen stays for two
        // seconds.
        Run("click Canvas LoadCanvas Vehicle");
        Assert.True(Shown("Vehicle") && Shown("Loading"));
        Assert.False(Shown("Start Menu"));
        Run("wait 2");
        Assert.False(Shown("Loading"));
        Run("click Canvas LoadCanvas Level");
        Assert.True(Shown("Level"));
        Assert.False(Shown("Vehicle"));
        Run("click Canvas LoadCanvas Start Menu");
        Assert.True(Shown("Start Menu"));
        Assert.False(Shown("Level"));
        // Vehicle can go straight back to Start Menu as well as on to Level.
        Run("click Canvas LoadCanvas Vehicle", "click Canvas LoadCanvas Start Menu");
        Assert.True(Shown("Start Menu"));
        Assert.False(Shown("Vehicle"));
    }

    [Fact]
    public void FreeCashAddsThreeHundredAfterAnAd()
    {
        Shop(("RealAirTime", 100));
        // The main menu already printed one interstitial, so the buffer is emptied to count only
        // the ad from FreeCash.
        output.GetStringBuilder().Clear();
        Run("click Cash FreeCash", "wait 0.02");
        Assert.Equal(1, Count("ad: interstitial"));
        // 100 saved plus 300 for the ad gives 400, both saved and shown.
        Assert.Equal(400, Pref("RealAirTime"));
        Assert.Equal("400", Text("Cash"));
    }

    [Fact]
    public void VehicleShopBrowsesLocksBuysAndSelects()
    {
        Shop(("RealAirTime", 1500));
        Assert.True(Shown("Car0"));
        Assert.True(Clickable("Next"));
        // Stepping right shows the second car with its spec and lock, and Next stays off while
        // that car is locked.
        Run("click VehicleScript RightButtonFun", "wait 0.1");
        Assert.True(Shown("Car1") && Shown("Spec1") && Shown("Locked"));
        Assert.False(Shown("Car0") || Clickable("Next"));
        Assert.NotEqual(0, Host.Find("Car1").transform.rotation.z);
        // Buying takes 1000 of the 1500, leaving 500. The lock then goes, Next comes back and car1
        // is stored as owned.
        Run("click VehicleScript BuyButton", "click VehicleScript SelectButtonFun", "wait 0.02");
        Assert.Equal(500, Pref("RealAirTime"));
        Assert.False(Shown("Locked"));
        Assert.True(Clickable("Next"));
        Assert.Equal(1, Pref("car1"));
        // Back on the first car, selecting stores index 0.
        Run("click VehicleScript LeftButtonFun", "click VehicleScript SelectButtonFun");
        Assert.True(Shown("Car0"));
        Assert.Equal(0, Pref("SlectedVehicle"));
    }

    [Fact]
    public void CarBrowserStepsThroughThePanelsAndStoresTheChoice()
    {
        Shop();
        Assert.True(Shown("Panel0") && Shown("CarNext"));
        Assert.False(Shown("CarPrevious"));
        // Four steps reach Panel4, the last one, which hides Next, and SelectedCar saves index 4.
        for (int i = 0; i < 4; i++) Run("click CarSelection NextCar");
        Run("wait 0.02", "click CarSelection SelectedCar");
        Assert.True(Shown("Panel4") && Shown("CarPrevious"));
        Assert.False(Shown("Panel0") || Shown("CarNext"));
        Assert.Equal(4, Pref("Selected"));
        Run("click CarSelection PreviousCar", "wait 0.02");
        Assert.True(Shown("Panel3") && Shown("CarNext"));
    }

    [Fact]
    public void LevelSelectUnlocksSkipsGoesBackAndLoadsTheChosenLevel()
    {
        // A fresh save is given UnlockedLevel 1, so only Level1 can be clicked.
        LevelScreen();
        Assert.Equal(1, Pref("UnlockedLevel"));
        Assert.True(Clickable("Level1"));
        Assert.False(Clickable("Level2"));
        // SkipLevel raises the unlocked count to 2, and Back keeps the screen for at least 1.4 s
        // and hides it by 1.5 s.
        Run("click Level SkipLevel", "wait 0.02", "click Level Back", "wait 1.4");
        Assert.Equal(2, Pref("UnlockedLevel"));
        Assert.True(Clickable("Level2") && Shown("Level"));
        Run("wait 0.1");
        Assert.False(Shown("Level"));

        // Car0 is placed 1000 along x per level number, so level 1 puts it at x 1000.
        LevelScreen(("UnlockedLevel", 2));
        Run("click Level LoadLevel 1");
        Assert.True(Shown("Loading"));
        Run("wait 1.52");
        Assert.Equal(1, Count("ad: banner hidden"));
        Assert.Equal("Test", Scene);
        Assert.Equal(new Vector3(1000, 0.5f, 0), At("Car0"));
        Assert.False(Shown("Car1"));
    }

    [Fact]
    public void LevelNumbersOpenOnlyLevelZeroAndLoadItWhateverLevelCameBefore()
    {
        // The saved 5 does not matter: asking for 1 goes back to the main menu, while 0 loads Test
        // with Car0 at x 0.
        LevelScreen(("Level", 5));
        Run("click Level setLevelPreference 1", "click Level getLevelPreference", "wait 0.02");
        Assert.Equal("Main Menu", Scene);
        Run("click Level setLevelPreference 0", "click Level getLevelPreference", "wait 0.02");
        Assert.Equal("Test", Scene);
        Assert.Equal(new Vector3(0, 0.5f, 0), At("Car0"));
    }

    [Fact]
    public void PlayingALevelPlacesTheChosenCarAndFollowsIt()
    {
        // Car 2 on level 6 shows that car and that level's afterburner at x 6 × 1000 = 6000, with
        // the Snow skybox.
        Start("Test", ("SlectedVehicle", 2), ("Level", 6));
        Assert.True(Shown("Car2") && Shown("AfterBurner6"));
        Assert.False(Shown("AfterBurner0"));
        Assert.Equal(new Vector3(6000, 0.5f, 0), At("Car2"));
        Assert.Equal("Snow", RenderSettings.skybox.name);
        Assert.Equal(1, Count("sound: Music"));
        // The timer shows whole seconds, so 1.1 s reads 1, and the camera sits 3 above and 10
        // behind the car.
        Run("wait 1.1");
        Assert.Equal("1", Text("Timer"));
        Assert.Equal(new Vector3(6000, 3.5f, -10), At("Camera"));
        // The camera follows with a lag: 0.5 s after the car rises 10, it has not yet climbed that
        // far and has dropped further back.
        Run("move Car2 6000 10 0", "wait 0.5");
        Assert.True(At("Camera").z < -10.5f && At("Camera").y < 13);
    }

    [Fact]
    public void AirTimeCountsAFrameAtATimeAndTheCarTiltsInTheAir()
    {
        // With the car in the air, holding M tilts it past 0.3 in rotation x within 0.5 s.
        Start("Test", ("RealAirTime", 100));
        Run("move Car0 0 10 10", "press M", "wait 0.5");
        Assert.True(Host.Find("Car0").transform.rotation.x > 0.3f);
        // The anticlockwise control levels the car again. The display reads 49 while the saved
        // AirTime is 149, which is 100 more, matching the RealAirTime given.
        Run("release M", "click Car0 OnPointerDownAntiClockWise", "wait 0.5");
        Assert.True(Shown("AirTime"));
        Assert.Equal("49", Text("AirTime"));
        Assert.Equal(149, Pref("AirTime"));
        Assert.True(Math.Abs(Host.Find("Car0").transform.rotation.x) < 0.02f);
        // Back on the ground, the air time display hides.
        Run("move Car0 0 0.5 10", "wait 0.02");
        Assert.False(Shown("AirTime"));
    }

    [Fact]
    public void BoostPadsSetTheVelocityAndShowTheNitroForTwoSeconds()
    {
        Start("Test");
        // Moves the car onto the pad at the given z, lets one short wait pass and reads the
        // velocity the pad left.
        Vector3 Boost(float z)
        {
            Run($"move Car0 0 0.5 {z}", "wait 0.02");
            return Host.Find("Car0").GetComponent<Rigidbody>().velocity;
        }
        // Each pad sets a fixed velocity rather than adding to the current one, and the first pad
        // also shows the nitro.
        Assert.Equal(new Vector3(0, 0, 30), Boost(20));
        Assert.True(Shown("Nitro0"));
        Assert.Equal(new Vector3(0, 20, 5), Boost(40));
        Assert.Equal(new Vector3(0, 28, 10), Boost(60));
        Assert.Equal(new Vector3(0, 0, 40), Boost(80));
        // A second visit to z 40 gives the z 60 velocity rather than its own first one, so the
        // result also depends on earlier visits.
        Assert.Equal(new Vector3(0, 28, 10), Boost(40));
        Run("wait 2");
        Assert.False(Shown("Nitro0"));
    }

    [Fact]
    public void ABombStopsTheCarExplodesAndEndsTheRun()
    {
        Start("Test");
        // The bomb at z 100 turns the controller off, throws the car straight up at 20, spawns an
        // explosion and removes the bomb and its stand.
        Run("wait 1", "move Car0 0 0.5 100", "wait 0.02");
        Assert.False(Host.Find("Car0").GetComponent<RCC_CarControllerV3>().enabled);
        Assert.Equal(new Vector3(0, 20, 0), Host.Find("Car0").GetComponent<Rigidbody>().velocity);
        Assert.True(Shown("Explosion(Clone)"));
        Assert.Null(Host.Find("BombStand") ?? Host.Find("Bomb"));
        // LevelCanvas 1 marks a failed run, and Time holds the 1 s already played.
        Assert.Equal(1, Pref("LevelCanvas"));
        Assert.Equal(1, Pref("Time"));
        // The explosion is gone within 1.5 s, and the game over scene follows between 1.5 and 2.1
        // s.
        Run("wait 1.5");
        Assert.Null(Host.Find("Explosion(Clone)"));
        Assert.Equal("Test", Scene);
        Run("wait 0.6");
        Assert.Equal("GameOver", Scene);
    }

    [Fact]
    public void TheFinishShowsTheTimeUnlocksTheNextLevelAndEndsTheRun()
    {
        Start("Test", ("UnlockedLevel", 1));
        // Finishing at z 200 after 1.1 s shows the whole seconds and hides the timer. It moves
        // Level from 0 to 1, unlocks level 2 and stores LevelCanvas 0 for a completed run.
        Run("wait 1.1", "move Car0 0 0.5 200", "wait 0.02");
        Assert.Equal("Finished : 1 secs", Text("WonText"));
        Assert.False(Shown("Timer"));
        Assert.Equal((1, 2, 0), (Pref("Level"), Pref("UnlockedLevel"), Pref("LevelCanvas")));
        Run("wait 2");
        Assert.Equal("GameOver", Scene);
    }

    [Fact]
    public void FallingOutFailsTheRunAtOnce()
    {
        Start("Test");
        // A fall to z -30 fails the run and reaches game over within 0.04 s, without the delay
        // that follows the bomb or the finish.
        Run("move Car0 0 0.5 -30", "wait 0.04");
        Assert.Equal(1, Pref("LevelCanvas"));
        Assert.Equal("GameOver", Scene);
    }

    [Fact]
    public void PauseSlowsTheGameResumeRestoresAndRestartReloads()
    {
        Start("Test");
        // Pausing shows an interstitial, swaps the Pause button for the panel and slows time to
        // 0.003 rather than stopping it.
        Run("click PauseMenu Pause");
        Assert.Equal(1, Count("ad: interstitial"));
        Assert.Equal(0.003f, Time.timeScale);
        Assert.True(Shown("PausePanel"));
        Assert.False(Shown("Pause"));
        Run("click PauseMenu Resume");
        Assert.Equal(1f, Time.timeScale);
        Assert.True(Shown("Pause"));
        Assert.False(Shown("PausePanel"));
        // Restarting from pause sets time back to 1, and the count of 2 includes the scene's first
        // load.
        Run("click PauseMenu Pause", "click LevelManager TestRestart");
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(2, Count("scene: Test"));
    }

    [Fact]
    public void GameOverShowsTheCompletePanelAndBanksTheEarnings()
    {
        // With no LevelCanvas saved it reads 0, so the complete panel shows and the 250 earned is
        // banked into an empty total.
        Start("GameOver", ("AirTime", 250), ("Time", 12));
        Assert.Equal(1, Count("ad: banner hidden"));
        Assert.True(Shown("CompletePanel") && Shown("CompleteButtons"));
        Assert.False(Shown("FailedPanel") || Shown("FailedButtons"));
        Assert.Equal(("250", "12 sec"), (Text("CompleteEarnings"), Text("CompleteTime")));
        Assert.Equal(250, Pref("RealAirTime"));
    }

    [Fact]
    public void AfterARunTheButtonsReplayMoveOnOrLeave()
    {
        Start("GameOver", ("Level", 3), ("UnlockedLevel", 3));
        // NextLevel keeps Level at 3 but unlocks level 4, and Restart then lowers Level by one, to
        // 2.
        Run("click LevelManager NextLevel");
        Assert.Equal((3, 4), (Pref("Level"), Pref("UnlockedLevel")));
        Run("click LevelManager Restart");
        Assert.Equal(2, Pref("Level"));
        // Level stays at 2. These four clicks lead to three loads of Test and one quit line.
        Run("click LevelManager FailedRestart", "click LevelManager Quit");
        Assert.Equal(2, Pref("Level"));
        Assert.Equal(3, Count("scene: Test"));
        Assert.Equal(1, Count("quit"));
        Run("click LevelManager LoadNewLevel Main Menu", "wait 0.02");
        Assert.Equal("Main Menu", Scene);
    }

    [Fact]
    public void TheClickSoundIsNotRestartedWhilePlaying()
    {
        Start("Main Menu");
        // A second click 0.4 s after the first does not replay the sound, but one 0.5 s after
        // does, so the clip ends between those times.
        Run("click Click PlaySound", "wait 0.4", "click Click PlaySound");
        Assert.Equal(1, Count("sound: Click"));
        Run("wait 0.1", "click Click PlaySound");
        Assert.Equal(2, Count("sound: Click"));
    }
}
