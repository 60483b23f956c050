/*
 * Drives the shared Scene through Run and captures console output, so each check sees what the
 * scripts printed followed by the report. Scene is static, so each test calls Build first.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class Tests
{
    StringWriter output = new();

    /// <summary>
    /// xUnit creates a new instance for each test, so each test redirects the console to its own
    /// writer.
    /// </summary>
    public Tests() => Console.SetOut(output);

    string Run(string keys, int count = 1)
    {
        // Clearing first means only this call's frames are checked, with the printed lines coming
        // before the report.
        output.GetStringBuilder().Clear();
        for (int i = 0; i < count; i++)
        {
            Scene.Frame(keys);
        }
        return output + Scene.Report();
    }

    [Fact]
    public void CharacterMotorWalksRunsAndTurns()
    {
        Scene.Build();
        // Each expected value comes from speed times 0.025 s: walking at 4 gives 0.10, running at
        // 12 adds 0.30 to reach 0.40, and walking back with Shift held takes off 0.10, leaving
        // 0.30.
        Assert.Contains("0.10) yaw 0.00 walk", Run("Z"));
        Assert.Contains("0.40) yaw 0.00 run", Run("Z LeftShift"));
        Assert.Contains("0.30) yaw 0.00 walk", Run("S LeftShift"));
        // At 90 degrees per second, each frame turns 2.25 degrees, so 40 frames make 90, and one
        // left turn afterwards gives 87.75.
        Assert.Contains("yaw 90.00 walk", Run("D", 40));
        Assert.Contains("player (0.10, 1.00, 0.30) yaw 87.75", Run("Z Q"));
    }

    [Fact]
    public void CameraKeepsItsOffsetOnWorldAxes()
    {
        Scene.Build();
        Run("D", 20);
        Assert.Contains("camera (0.28, 6.00, -9.72) (13.29, 0.00, 0.00)", Run("Z", 4));
    }

    [Fact]
    public void MoveBallRollsTurnsAndScalesItsClips()
    {
        Scene.Build();
        Assert.Contains("0.25) vy -0.75 Rotation Foward x1.5", Run("Z"));
        Assert.Contains("none | marker", Run(""));
        Assert.Contains("0.00) vy 0.00 Rotation Back", Run("S"));
        Assert.Contains("Rotation Left", Run("D"));
        Assert.Contains("Rotation Right x1.5", Run("Q"));
        Assert.Contains("Rotation Foward", Run("D Z"));
        Run("D Q");
        // The expected 2.25 is one frame's turn of 90 × 0.025 degrees.
        Assert.Equal(2.25f, Scene.ball.transform.eulerAngles.y);
    }

    [Fact]
    public void MoveBallJumpsForATenthOfASecondAtMost()
    {
        Scene.Build();
        Run("", 3);
        Run("Space", 2);
        Run("");
        Assert.Contains("vy 23.02", Run("Space"));
        Run("", 200);
        Run("Space", 4);
        Assert.Contains("vy 48.27", Run("Space"));
        Scene.ball.GetComponent<Rigidbody>().velocity = new Vector3(0, -100, 0);
        // A frame of gravity adds 9.81 × 0.025 ≈ 0.245 to the downward speed of 100.
        Assert.Contains("vy -100.25", Run(""));
    }

    [Fact]
    public void MoveBallPrintsWhatItLandsOn()
    {
        Scene.Build();
        Assert.Contains("Ground", Run("", 3));
    }

    [Fact]
    public void RaycastMovesTheMarkerOnlyWhenTheRayHits()
    {
        Scene.Build();
        // The printed 9.5 is the distance from z 0 to the wall's near face.
        Assert.Matches(@"^9.5\s.*marker \(0.00, 1.00, 9.50\)", Run(""));
        Run("Q", 2);
        // The first Q frame, at 2.25 degrees, still hits the wall, at x ≈ -9.5 × tan 2.25° ≈
        // -0.37. At 4.5 degrees the ray passes the wall's half-width of 0.5, so nothing is printed
        // and the marker stays where it was.
        Assert.Matches(@"^player.*marker \(-0.37, 1.00, 9.50\)", Run(""));
    }

    [Fact]
    public void TestTurnsTheCubeRed()
    {
        Scene.Build();
        Assert.Contains("cube RGBA(1.000, 0.000, 0.000, 1.000)", Run(""));
    }
}
