/*
 * Checks the game through the example's Game.Run: each test reloads the Main scene and reads the
 * screen line Run returns, along with what the scripts print to the console. Play swaps the
 * console writer before loading, so Printed holds only what was printed since the last Play, and
 * further Game.Run calls add to that same writer.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class GameTests
{
    static StringWriter printed;

    // Loads "Main" as the example does, runs the commands and returns the last screen.
    static string Play(params string[] commands) {
        Console.SetOut(printed = new StringWriter());
        Engine.build = Game.Build;
        SceneManager.LoadScene("Main");
        // ToList runs every command before the last screen is taken; with no commands the result
        // is null, which is how the sky test just loads the scene.
        return commands.Select(Game.Run).ToList().LastOrDefault();
    }

    static string Printed => printed.ToString().ReplaceLineEndings(" ");

    [Fact]
    public void LevelAddsAPartWhenTheBallIsWithin400OfTheLastEnd() {
        Play("tap", "fall 200");
        Assert.Equal("1 2 3 4 5 ", Printed);
        Game.Run("fall 10");
        Assert.Equal("1 2 3 4 5 6 ", Printed);
    }

    [Fact]
    public void DragDropsAsParts7To30AreAdded() {
        Play("tap", "wait 3.5");
        foreach (var (part, drag) in new[] { (7, 0.45), (10, 0.4), (15, 0.35), (20, 0.25), (25, 0.2), (30, 0.1) }) {
            // This falls to height -(100·part - 400), the point just before part number part is
            // added: for part 7 at height -200 the fall is 100, to -300, and the next "fall 10"
            // reaches -310 and brings the new drag.
            Assert.DoesNotContain($"drag {drag} ", Game.Run($"fall {100 * part - 400 + Game.ball.transform.position.Y}"));
            Assert.Contains($"drag {drag} ", Game.Run("fall 10"));
        }
    }

    [Fact]
    public void SkyIsPickedAtRandom() {
        var skies = Enumerable.Range(0, 30).Select(_ => { Play(); return RenderSettings.skybox.name; });
        Assert.Equal(["Day", "Night"], skies.Distinct().Order());
    }

    [Fact]
    public void StartTapDropsTheBallThenGivesTheFirstColour() {
        Assert.Contains("height -10 | White Untagged | drag 0.6 | shown True |  |", Play("tap", "wait 3.25", "fall 10"));
        Assert.Contains("height -20 | Red Red | drag 0.5 |", Game.Run("fall 10"));
        Assert.True(Game.ball.camerac.enabled);
    }

    [Fact]
    public void EachTapGivesTheNextColourThenTheFirst() {
        Assert.Contains("Blue Blue", Play("tap", "wait 3.5", "tap", "tap"));
        Assert.Contains("Red Red", Game.Run("tap"));
    }

    [Theory]
    [InlineData(80, "Miss!", 0)]
    [InlineData(110, "Good!", 1)]
    [InlineData(140, "Great!", 1)]
    [InlineData(150, "nice!", 1)]
    public void GateIsRatedByTheDistanceCrossed(int distance, string rating, int crossings) {
        Assert.Contains($"| {rating} | 坚持时间：2 有效穿越：{crossings} ",
            Play("tap", "wait 3.5", "enter Red", $"fall {distance}", "exit Red", "enter Blue"));
    }

    [Fact]
    public void ChangingColourInsideAGateRatesItOnce() {
        Assert.Contains("| Good! |", Play("tap", "wait 3.5", "enter Red", "fall 90", "tap", "stay Red", "fall 60", "exit Red"));
    }

    [Fact]
    public void GateOfAnotherColourEndsTheGame() {
        Assert.EndsWith("drag 6 | shown False |  | Great! | 坚持时间：4 有效穿越：1 总分：6 | replay <0, 0>",
            Play("tap", "wait 3.5", "enter Red", "fall 120", "exit Red", "wait 1.5", "enter Blue", "wait 2", "enter Green"));
    }

    [Fact]
    public void ReplayAfterGameOverLoadsAFreshScene() {
        Assert.EndsWith("White Untagged | drag 0.6 | shown True | Tap to start |  |    | replay <0, -2000>",
            Play("tap", "wait 3.5", "enter Blue", "enter Blue", "replay"));
        // The console writer is not reset on replay, so the numbers printed by the first load are
        // followed by those of the reloaded scene.
        Assert.Equal("1 2 3 4 5 1 2 3 4 5 ", Printed);
    }
}
