/*
 * Each test starts with Host.Load and checks the status lines that Run returns for typed clicks
 * and waits; frame count and fixedTime still carry over between tests.
 */
using Xunit;

// One class, so that the tests do not run at once: the engine stand-in's state is static.
// Screen pixel (400 + 60 x, 300 + 60 y) is world point (x, y).
public class GameTests
{
    [Fact]
    public void ClickOnFloorWalksThePlayerThereAndClickOnNothingDoesNothing()
    {
        Host.Load("Flur");
        // 520 60 is world (2, -4), on the ground box.
        Assert.Equal("Flur player 0.045,-2.022 scale 6.72 facing right laufen", Host.Run("click 520 60"));
        var arrived = Host.Run("wait 1");
        Assert.Equal("Flur player 2,-3 scale 10 facing right stehen", arrived);
        // 50 580 lands on no collider, so nothing changes.
        Assert.Equal(arrived, Host.Run("click 50 580"));
        Assert.EndsWith("facing left laufen", Host.Run("click 340 60"));
    }

    [Fact]
    public void ClickOnNpcShowsALineOnlyFromNearAndTheDialogHidesItself()
    {
        Host.Load("Flur");
        // 220 180 is the Hausmeister's centre; from the start position no line appears.
        Assert.EndsWith("facing left ", Host.Run("click 220 180"));
        Host.Run("click 268 120");
        Host.Run("wait 1");
        Assert.Matches("stehen dialog Hausmeister: (Nicht ueber den nassen Boden laufen!|Die Kantine ist rechts.)$",
            Host.Run("click 220 180"));
        Host.Run("wait 3");
        // A new line restarts the full duration.
        Host.Run("click 220 180");
        Assert.Contains(" dialog ", Host.Run("wait 4.9"));
        // The dialog thus hides itself after roughly five seconds.
        Assert.EndsWith("stehen", Host.Run("wait 0.2"));
    }

    [Fact]
    public void ClickOnWindowLoadsRaumschiff()
    {
        Host.Load("Kantine");
        // 400 420 is world (0, 2), the window's centre.
        Assert.Equal("Raumschiff space 0,0", Host.Run("click 400 420"));
    }

    [Fact]
    public void WalkingOntoADoorLoadsTheOtherRoom()
    {
        Host.Load("Flur");
        // 730 150 is the door's centre at (5.5, -2.5); 70 150 below is the Kantine door.
        Host.Run("click 730 150");
        Assert.StartsWith("Flur player 4.", Host.Run("wait 1.7"));
        Assert.Equal("Kantine player 0,-2 scale 6.67 facing left ", Host.Run("wait 0.1"));
        Host.Run("click 70 150");
        Assert.StartsWith("Flur player 0,-2 ", Host.Run("wait 2"));
    }

    [Fact]
    public void SpaceFlightMovesLeftAndReturnsToFlur()
    {
        Host.Load("Raumschiff");
        // Fifty frames move the ship from 0 to -5.
        Assert.Equal("Raumschiff space -5,0", Host.Run("wait 1"));
        Assert.Equal("Raumschiff space -19,0", Host.Run("wait 2.8"));
        Assert.StartsWith("Flur ", Host.Run("wait 1.3"));
    }
}
