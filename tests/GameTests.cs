/*
 * Drives scene 0 through Program's text commands and the host's frame loop, then checks score,
 * coins, the shop, saved prefs and the shapes of the limb lines. Each test starts a fresh engine
 * on its own temporary PlayerPrefs file. The host keeps its state in static fields, so the tests
 * run one at a time. Frames run at 60 a second, so 120 frames is two seconds.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityStub;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Scene 0 built with the example's own builder and run through the stand-in's frame loop, the engine started afresh for each test.</summary>
public class GameTests : IDisposable
{
    /// <summary>
    /// Screen pixels. Through the stub camera at the origin (10/1920 world units a pixel, centre
    /// 540, 960), LeftX and RightX land on x -1.5 and 1.5 where the hands start. BottomY lands on y
    /// -1.5, TopY on y 3, and MiddleY near 0.21.
    /// </summary>
    const float LeftX = 252, RightX = 828, BottomY = 672, MiddleY = 1000, TopY = 1536;
    readonly string prefs = Path.GetTempFileName();

    public GameTests() { Restart(); }

    public void Dispose() { File.Delete(prefs); }

    void Restart()
    {
        // Reset rereads the same prefs file, so a restart keeps whatever earlier SetInt calls
        // saved, as a relaunch would.
        Host.Reset(prefs);
        Program.Start();
    }

    static gameManager GM => gameManager.GM;

    static void Run(params string[] commands)
    {
        foreach (string command in commands) { Assert.True(Program.Run(command), command); }
    }

    /// <summary>Both fingers down at this height for this many frames, the touch's own frame among them.</summary>
    static void Hold(float y, int frames) { Run($"touch {LeftX} {y} {RightX} {y}", $"frames {frames - 1}"); }

    static void Rep()
    {
        // The touch runs one frame itself, so Hold(TopY, 40) runs 1 + 39 = 40 frames, about two
        // thirds of a second.
        Hold(TopY, 40);
        Hold(BottomY, 40);
    }

    static void AssertNear(Vector3 expected, Vector3 actual, float within = 1e-4f)
    {
        Assert.True(Vector3.Distance(expected, actual) <= within, $"{actual} is not within {within} of {expected}");
    }

    [Fact]
    public void TheExampleLiftsDropsAndBuysFromTypedCommands()
    {
        // 120 frames at the bottom get past the first two seconds, then 40 frames at the top make
        // the first rep.
        Run("touch 252 672 828 672", "frames 120", "touch 252 1536 828 1536", "frames 40");
        Assert.StartsWith("reps 1/10 lift 100 | coins 0 | gameover hidden | shop Mohawk \"UNLOCK FOR 2 COINS\"", Program.Screen());
        GM.coinCount = 4;
        Run("buy", "equip");
        Assert.Contains("shop Mohawk \"YOU'VE ALREADY UNLOCKED THIS\" coins 2 | hair Mohawk", Program.Screen());
        Assert.False(Program.Run("touch 1"));
        // With no fingers down, the hands fall and the dropped bar reloads the scene, so the count
        // starts again at 0.
        Run("release", "frames 150");
        Assert.StartsWith("reps 0/10", Program.Screen());
    }

    [Fact]
    public void ARepCountsOnceFromTheBottomToTheTopAndRearmsBelowTwenty()
    {
        // After 120 frames Time.time is 2 s, past the launch window in which a saved score is
        // wiped.
        Hold(BottomY, 120);
        Assert.Equal("0/10", Scene0.bar.UIText.text);
        Assert.Equal("0", Scene0.bar.liftText.text);
        Assert.Equal(Color.red, Scene0.bar.liftText.color);
        Hold(TopY, 40);
        Assert.Equal("1/10", Scene0.bar.UIText.text);
        Assert.Equal("100", Scene0.bar.liftText.text);
        Assert.Equal(Color.green, Scene0.bar.liftText.color);
        Hold(TopY, 60);
        // Going back only to MiddleY does not rearm the count, so the next top leaves the score at
        // 1.
        Hold(MiddleY, 40);
        Hold(TopY, 40);
        Assert.Equal(1, GM.score);
        Hold(BottomY, 40);
        Hold(TopY, 40);
        Assert.Equal("2/10", Scene0.bar.UIText.text);
        Assert.Equal(0, GM.coinCount);
    }

    [Fact]
    public void ARepThatReachesOrTiesTheBestRaisesItAndPaysTwoCoins()
    {
        Hold(BottomY, 120);
        GM.setScore(9);
        Rep();
        Assert.Equal((10, 10, 2), (GM.score, GM.highscore, GM.coinCount));
        Rep();
        Assert.Equal((11, 11, 4), (GM.score, GM.highscore, GM.coinCount));
        Assert.Equal("4", Scene0.ui.coins.text);
        Assert.Equal((11, 4), (PlayerPrefs.GetInt("highscore"), PlayerPrefs.GetInt("coins")));
    }

    [Fact]
    public void ASavedScoreIsWipedOnlyInTheFirstTwoSecondsAfterLaunch()
    {
        PlayerPrefs.SetInt("score", 5);
        Restart();
        Assert.Equal(5, GM.score);
        // One frame puts Time.time at 1/60 s, inside the wipe window; after 120 more frames it is
        // outside.
        Hold(BottomY, 1);
        Assert.Equal(0, GM.score);
        Hold(BottomY, 120);
        GM.setScore(5);
        Hold(BottomY, 1);
        Assert.Equal(5, GM.score);
    }

    [Fact]
    public void ADroppedBarReloadsTheSceneWithScoreZeroAndKeepsBestAndCoins()
    {
        Run("frames 20");
        // Stub gravity alone would lower a free body by 9.81/3600 × (1 + … + 20) ≈ 0.57 units over
        // these 20 frames.
        Assert.True(GM.left.transform.position.y < -1.5f && GM.right.transform.position.y < -1.5f);
        AssertNear((GM.left.transform.position + GM.right.transform.position) / 2, Scene0.bar.transform.position);
        Hold(BottomY, 120);
        GM.setScore(10);
        Run("release");
        gameManager before = GM;
        // A reload happens at the end of a frame, so frames run one at a time until gameManager.GM
        // is a new object, giving up after 300.
        for (int frame = 0; frame < 300 && GM == before; frame++) { Run("frames 1"); }
        Assert.NotSame(before, GM);
        Assert.True(before.dumbell.transform.position.y < -5);
        Assert.True(before.highscore >= 10 && before.coinCount >= 2);
        Assert.Equal((0, before.highscore, before.coinCount), (GM.score, GM.highscore, GM.coinCount));
        // The new scene has not run a frame yet, so the hand is still exactly where Hand placed
        // it.
        Assert.Equal(-1.5f, GM.left.transform.position.y);
    }

    [Theory]
    [InlineData("finished", 3)]
    [InlineData("skipped", 0)]
    [InlineData("failed", 0)]
    public void OnlyAFinishedRewardedVideoKeepsTheScoreAcrossTheReload(string viewer, int score)
    {
        Hold(BottomY, 120);
        GM.setScore(3);
        gameManager before = GM;
        // One frame with the space key up; the host loads a pending scene at the end of that
        // frame, so the reload is already done when Run returns.
        Run("space " + viewer);
        Assert.NotSame(before, GM);
        Assert.Equal(score, GM.score);
    }

    [Fact]
    public void TheShopWrapsChargesOnceEquipsOnlyOwnedItemsAndKeepsThemAcrossAReload()
    {
        // With three items, prev from index 0 wraps to 2, and two nexts go 2 → 0 → 1.
        Run("prev");
        Assert.Equal(2, Scene0.shop.i);
        Run("next", "next");
        Assert.Equal(1, Scene0.shop.i);
        // Back at the Mohawk, which costs 2: with no coins the buy fails, and with 5 coins two
        // buys leave 3, so only the first one charges.
        Run("prev", "buy");
        Assert.False(GM.items[0].active);
        GM.coinCount = 5;
        Run("buy", "buy");
        Assert.Equal(3, GM.coinCount);
        Run("next", "equip");
        Assert.Null(Scene0.shop.hair.hair.sprite);
        Run("prev", "equip");
        Assert.Equal("Mohawk", Scene0.shop.hair.hair.sprite.name);
        // A skipped ad still reloads the scene; ownership, coins and the equipped hair all survive
        // the reload.
        Run("space skipped", "frames 1");
        Assert.True(GM.items[0].active);
        Assert.Equal("YOU'VE ALREADY UNLOCKED THIS", Scene0.shop.buyText.text);
        Assert.Equal((3, "Mohawk"), (GM.coinCount, Scene0.shop.hair.hair.sprite.name));
    }

    [Fact]
    public void OneFingerDrivesTheNearerHandAndTheArmLineRunsFromShoulderToHand()
    {
        // Host.Send writes a script's exceptions to standard error as Class.Message, so the
        // captured text shows whether any limbcontroller message threw.
        TextWriter stderr = Console.Error, errors = new StringWriter();
        Console.SetError(errors);
        Run("frames 1", $"touch {RightX} {TopY}", "frames 30");
        Console.SetError(stderr);
        Assert.DoesNotContain("limbcontroller", errors.ToString());
        Assert.True(GM.right.transform.position.y > 2.5f);
        Assert.True(GM.left.transform.position.y < -2.5f);
        arm arm = Scene0.bar.right;
        LineRenderer line = arm.GetComponent<LineRenderer>();
        Assert.Equal(arm.segments, line.positionCount);
        AssertNear(arm.controller_1.position, line.GetPosition(0));
        AssertNear(arm.controller_2.position, line.GetPosition(arm.segments - 1), 0.2f);
        Assert.Equal(2 * arm.segments, arm.GetComponent<PolygonCollider2D>().points.Length);
        attachToArm held = Scene0.held;
        LineRenderer heldLine = held.arm.GetComponent<LineRenderer>();
        AssertNear(Vector3.Lerp(heldLine.GetPosition(held.point), heldLine.GetPosition(held.point + 1), held.t), held.transform.position);
    }

    [Fact]
    public void GetPointAndGetDirectionFollowTheArmLineForEveryT()
    {
        Scene0.bar.right.segments = 9;
        Hold(BottomY, 10);
        arm arm = Scene0.held.arm;
        LineRenderer line = arm.GetComponent<LineRenderer>();
        // The results are discarded; the sweep in steps of 0.005 only checks that no t in range
        // throws.
        for (float t = 0; t <= 1; t += 0.005f) { arm.getPoint(t); Scene0.bar.right.getDirection(t); }
        // The pairs fit a line of 20 points: 0.93 × 19 = 17.67 gives points 17 and 18 at 0.67, and
        // t = 1 gives 19, which stays on the last segment, 18 to 19.
        AssertNear(Vector3.Lerp(line.GetPosition(17), line.GetPosition(18), 0.67f), arm.getPoint(0.93f));
        foreach ((float t, int i) in new[] { (0.02f, 0), (0.3f, 5), (0.6f, 11), (1f, 18) })
        {
            AssertNear(line.GetPosition(i) - line.GetPosition(i + 1), arm.getDirection(t));
        }
    }

    [Fact]
    public void TheFingerAndLegLinesFollowTheirEnds()
    {
        Scene0.leftFinger.colliders = true;
        Hold(BottomY, 10);
        LineRenderer finger = Scene0.leftFinger.GetComponent<LineRenderer>();
        Assert.Equal(4, finger.positionCount);
        // The finger's private col list holds one sphere object per line point.
        var spheres = (List<GameObject>)typeof(finger).GetField("col", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Scene0.leftFinger);
        for (int i = 0; i < 4; i++) { AssertNear(finger.GetPosition(i), spheres[i].transform.position); }
        AssertNear(Scene0.leftFinger.p1.position, finger.GetPosition(0), 0.2f);
        Assert.Equal(0.75f, Vector3.Distance(finger.GetPosition(2), finger.GetPosition(3)), 4);
        armOriginal leg = Scene0.leftLeg;
        LineRenderer legLine = leg.GetComponent<LineRenderer>();
        Assert.Equal(20, legLine.positionCount);
        AssertNear(leg.p1.position, legLine.GetPosition(0), 0.5f);
        AssertNear(leg.p2.position, legLine.GetPosition(19), 0.5f);
    }

    [Fact]
    public void TheCameraColourPingPongsThroughTheThreeColours()
    {
        cameraColourLerp colours = Camera.main.GetComponent<cameraColourLerp>();
        // With duration 1, 30 frames (0.5 s) reach color2 exactly, and 75 frames in all (1.25 s)
        // sit halfway from color2 to color3.
        colours.duration = 1;
        Hold(BottomY, 30);
        Assert.Equal(colours.color2, Camera.main.backgroundColor);
        Hold(BottomY, 45);
        Color expected = Color.Lerp(colours.color2, colours.color3, 0.5f), actual = Camera.main.backgroundColor;
        AssertNear(new Vector3(expected.r, expected.g, expected.b), new Vector3(actual.r, actual.g, actual.b));
    }

    [Fact]
    public void TheEyesTurnToTheBar()
    {
        Hold(BottomY, 10);
        eyeLookAt eye = Scene0.leftEye;
        Assert.True(eye.direction.y < 0);
        Vector3 expected = new Vector3(-0.2f, 2.3f) + eye.direction * eye.amount;
        AssertNear(new Vector3(expected.x, expected.y, -0.146f), eye.transform.position);
        Hold(TopY, 40);
        Assert.True(eye.direction.y > 0);
    }
}
