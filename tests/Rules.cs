/*
 * Checks the limits the jobs depend on: what each car costs and when a purchase is refused, how
 * far levels unlock, which result panel each stored LevelCanvas value shows, and when air time is
 * counted. Each case starts fresh and drives the game only through command lines.
 */
using UnityEngine;
using Xunit;

/// <summary>The rules the jobs rest on.</summary>
public class Rules : Play
{
    [Fact]
    public void TheShopChargesEachCarItsOwnPriceAndRefusesWhatItCannotSell()
    {
        // With 2500, two steps right reach the third car. Selecting it while locked keeps
        // selection 0, and buying it costs 2000, leaving 500.
        Shop(("RealAirTime", 2500));
        Run("click VehicleScript RightButtonFun", "click VehicleScript RightButtonFun", "click VehicleScript SelectButtonFun");
        Assert.Equal(0, Pref("SlectedVehicle"));
        Run("click VehicleScript BuyButton");
        Assert.Equal(500, Pref("RealAirTime"));
        Assert.False(Shown("NoMoney"));
        // Buying the same car again, or the next one with only 500 left, shows NoMoney and changes
        // neither the cash nor car3.
        Run("click VehicleScript BuyButton");
        Assert.True(Shown("NoMoney"));
        Run("click VehicleScript OK", "click VehicleScript RightButtonFun", "click VehicleScript BuyButton");
        Assert.True(Shown("NoMoney"));
        Assert.Equal((500, 0), (Pref("RealAirTime"), Pref("car3")));
    }

    [Fact]
    public void LevelsUnlockOnlyFromTheFurthestOneAndUpToTen()
    {
        // Finishing level 0 with 3 unlocked sets Level to 1 but leaves UnlockedLevel at 3. From
        // level 9 with 10 unlocked, Level reaches 10 and the unlocked count stays at 10.
        Start("Test", ("UnlockedLevel", 3));
        Run("move Car0 0 0.5 200", "wait 0.02");
        Assert.Equal((1, 3), (Pref("Level"), Pref("UnlockedLevel")));

        Start("Test", ("Level", 9), ("UnlockedLevel", 10));
        Run("move Car0 9000 0.5 200", "wait 0.02");
        Assert.Equal((10, 10), (Pref("Level"), Pref("UnlockedLevel")));

        // A stored 12 still leaves Level10 clickable and prints no error.
        LevelScreen(("UnlockedLevel", 12));
        Assert.True(Clickable("Level10"));
        Assert.Equal(0, Count("error"));
    }

    [Fact]
    public void TheResultScreenShowsTheFailedPanelOrNoneByHowTheRunEnded()
    {
        // LevelCanvas 1 shows the failed panel with its earnings and time, while 2 shows neither
        // panel.
        Start("GameOver", ("LevelCanvas", 1), ("AirTime", 80), ("Time", 7));
        Assert.True(Shown("FailedPanel") && Shown("FailedButtons"));
        Assert.False(Shown("CompletePanel") || Shown("CompleteButtons"));
        Assert.Equal(("80", "7 sec"), (Text("FailedEarnings"), Text("FailedTime")));

        Start("GameOver", ("LevelCanvas", 2));
        Assert.False(Shown("FailedPanel") || Shown("CompletePanel") || Shown("FailedButtons") || Shown("CompleteButtons"));
    }

    [Fact]
    public void AirTimeCountsOnlyAtNormalSpeedWithTheControllerOn()
    {
        Start("Test");
        // While paused, the airborne car earns nothing; 0.1 s after resuming it has earned 4.
        Run("click PauseMenu Pause", "move Car0 0 10 10", "wait 0.5");
        Assert.Equal(0, Pref("AirTime"));
        Run("click PauseMenu Resume", "wait 0.1");
        Assert.Equal(4, Pref("AirTime"));

        Start("Test");
        // After the move to z 120, the car earns nothing in the air either.
        Run("move Car0 0 0.5 120", "wait 0.02", "move Car0 0 10 10", "wait 0.5");
        Assert.Equal(0, Pref("AirTime"));
    }
}
