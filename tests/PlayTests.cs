/*
 * Plays both ring modes through Program's tap, wait and button commands. Target reads the active
 * circle's index from the GamePlay board, and GameTest's Hit waits for Wall.isBreak before
 * tapping. The tests then check score, best score, spin mode and speed, the game-over flags, the
 * ad count, the lock objects and the saved level.
 */
using System;
using UnityEngine;
using Xunit;

public class PlayTests : GameTest
{
    /// <summary>
    /// Gives -1 while no circle is active.
    /// </summary>
    static int Target => Array.FindIndex(GameObject.Find("Board").GetComponent<GamePlay>().circle, c => c.activeSelf);

    [Fact]
    public void EndlessModeScoresAHitMovesTheTargetAndTurnsTheSpinRound()
    {
        Program.Start("GamePlay");
        Program.Run("tap");
        int target = Target, mode = Ring.mode;
        // Targets 0 to 11 sit at 15 to 180 degrees clockwise and targets 12 to 22 at 195 to 345,
        // so this ties the spin mode to the half the target lies in.
        Assert.Equal(target < 12 ? 1 : 2, mode);
        Hit();
        Assert.Equal("1", Text("Score"));
        Assert.Equal(1, PlayerPrefs.GetInt("BestScore"));
        Assert.NotEqual(target, Target);
        // 3 - mode swaps 1 and 2.
        Assert.Equal(3 - mode, Ring.mode);
        Assert.False(GamePlay.isGameOver);
        Program.Run("escape");
        Program.Run("wait");
        Assert.Equal("MainPage", Scene);
    }

    [Fact]
    public void TapOffTargetEndsTheRoundWithAnAdOnTheFirstAndFourthLoss()
    {
        Program.Start("GamePlay");
        int[] ads = new int[4];
        for (int loss = 0; loss < 4; loss++)
        {
            Program.Run("tap");
            Program.Run("tap");
            Assert.True(GamePlay.isGameOver);
            ads[loss] = Ads;
            Program.Run("wait 50");
            Assert.Equal(0, GameObject.Find("Restart").transform.position.x, 3);
            Assert.Equal("spt2", GameObject.Find("Circle_1").GetComponent<SpriteRenderer>().sprite.name);
            Program.Run("Restart_Click");
            Assert.False(GamePlay.isGameOver);
            Assert.Equal(1.5f, GameObject.Find("Restart").transform.position.x);
        }
        // Ad counts after each loss: the first loss shows one ad, the next two show none, and the
        // fourth shows the second.
        Assert.Equal(new[] { 1, 1, 1, 2 }, ads);
    }

    [Fact]
    public void WallPassingTheTargetUntappedEndsTheRound()
    {
        Program.Start("GamePlay");
        Program.Run("tap");
        // 200 frames with no second tap let the wall pass the target.
        Program.Run("wait 200");
        Assert.True(GamePlay.isGameOver);
        Assert.Equal(0, Ring.mode);
        Assert.Equal(1, Ads);
    }

    [Fact]
    public void EveryFifthPointSpeedsTheSpinUp()
    {
        Program.Start("GamePlay");
        Program.Run("tap");
        for (int point = 0; point < 5; point++)
        {
            Assert.Equal(2f, Ring.rotationValue);
            Hit();
        }
        Assert.Equal("5", Text("Score"));
        // The fifth point lifts the speed from 2 to 2.1, compared to three decimal places.
        Assert.Equal(2.1f, Ring.rotationValue, 3);
    }

    [Fact]
    public void LevelModeCountsItsHitsDownOpensTheLockAndLoadsTheNextLevel()
    {
        Program.Start("GameLevel");
        Assert.True(Shown("HelpText"));
        Assert.False(Shown("back") || Shown("next"));
        Program.Run("tap");
        Hit();
        Assert.True(Shown("Lock_Open"));
        Assert.False(Shown("Lock_Close"));
        Program.Run("wait 85");
        Assert.Equal("Level : 2", Text("Level"));
        Assert.Equal(2, PlayerPrefs.GetInt("CurrentLevel"));
        Assert.Equal(1, Ads);
        Assert.False(Shown("HelpText"));
        Assert.True(Shown("back"));
        Assert.False(Shown("next"));

        Program.Run("tap");
        Hit();
        // One hit at level 2 leaves 1 to go, and Restart brings the count back to 2.
        Assert.Equal("1", Text("NoOfCount"));
        Program.Run("tap");
        Assert.True(GameLevel.isGameOver);
        Program.Run("Restart_Click");
        Program.Run("wait");
        Assert.Equal("2", Text("NoOfCount"));
        Assert.False(GameLevel.isGameOver);

        Program.Run("Level_Back");
        Program.Run("wait");
        Assert.Equal("Level : 1", Text("Level"));
        // At level 1, next is shown, unlike at level 2 when it was just reached.
        Assert.True(Shown("next"));
        Program.Run("Level_Next");
        Program.Run("wait");
        Assert.Equal("Level : 2", Text("Level"));
        Program.Run("escape");
        Program.Run("wait");
        Assert.Equal("MainPage", Scene);
    }

    [Fact]
    public void TapWhileTheLockOpensIsIgnoredAndOnlyTheNextLevelLoads()
    {
        Program.Start("GameLevel");
        Program.Run("tap");
        Hit();
        Program.Run("wait 5");
        // A tap 5 frames into the opening prints nothing containing Checking, and the level still
        // advances once, to 2, with a single ad.
        Assert.DoesNotContain("Checking", Printed("tap"));
        Program.Run("wait 85");
        Assert.Equal("Level : 2", Text("Level"));
        Assert.Equal(2, PlayerPrefs.GetInt("CurrentLevel"));
        Assert.Equal(1, Ads);
    }
}
