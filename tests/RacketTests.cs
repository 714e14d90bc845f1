/*
 * Drives offline rackets and the stage gimmicks through script commands sent to Do, then reads
 * back component fields as formatted strings. OffLineMatch builds the shared starting frame:
 * player 1 holds racket 2, the mouse is pressed and one frame has run. The racket tests then move
 * the mouse, wait frames and check the strike on the ball, the rally counters, the camera and the
 * opponent's aim. The gimmick tests place a sliding floor or a slope, hit the ball toward an
 * EnemyRacket and read what the CPU aims at.
 */
using UnityEngine;
using Xunit;

/// <summary>Offline racket and the stage gimmicks.</summary>
public class RacketTests : Play
{
    /// <summary>Player 1's racket with its own camera, the opponent racket at z 2 and the ball out of reach.</summary>
    static void OffLineMatch()
    {
        Do(@"OffLineBattleSettingManager.Player1Racket 2
            SaveData.RacketGripPosY 0.1
            load RacketOffLine
            load CameraMove
            RacketOffLine[0].enemyCameraMove CameraMove[1]
            CameraMove[0].transform.eulerAngles 0 30 0
            PlayerRacket[1].transform.position 0 0 2
            Input.mousePressed true
            Input.mousePosition 0 -30 0
            Ball[0].transform.position 0.3 0.1 0.1
            wait 0.0167");
    }

    [Fact]
    public void SwingStrikesTheBallAndTellsTheOpponent()
    {
        OffLineMatch();
        // Racket 2 gives power 8, and the saved grip height 0.1 shows up as the grip offset (0,
        // 0.10, 0).
        Assert.Equal("8 (0.00, 0.10, 0.00) False", Do("RacketOffLine[0].power") + " " + Do("RacketOffLine[0].gripOffset") + " " + Do("RacketOffLine[0].servePosMove"));
        Do("Input.mousePosition 30 0 0\nwait 0.0167");
        // Moving the mouse from (0, -30) to (30, 0) moves the racket to x 0.30 and tilts it to z
        // -27.
        Assert.Equal("(0.30, 0.00, 0.00) (0.00, 0.00, -27.00)", Do("RacketOffLine[0].transform.position") + " " + Do("RacketOffLine[0].transform.eulerAngles"));
        // The velocity is the power split over two axes at 45 degrees: 8 / √2 ≈ 5.66 on x and on
        // z. The one strike counts as the first rally, the first serve and no serve return.
        Assert.Equal("(5.66, 0.00, 5.66) 1 1 0 True", Do("Ball[0].velocity") + " " + Do("OperationMonitor[0].rallyCount") + " " + Do("OperationMonitor[0].serveCount") + " " + Do("OperationMonitor[0].serveReturnCount") + " " + Do("OffLineGameController[0].Serve"));
        Assert.Equal("(0.00, 0.00, 0.00)", Do("CameraMove[0].transform.eulerAngles"));
        Do("wait 0.0167");
        // One frame later the opponent has picked its AI target, and camera 1 turns 45 degrees to
        // follow the ball.
        Assert.Equal("(2.18, 0.00, 2.00) (0.00, 45.00, 0.00)", Do("PlayerRacket[1].aiTarget") + " " + Do("CameraMove[1].transform.eulerAngles"));
        Assert.Equal("1", Do("wait 0.1\nOperationMonitor[0].rallyCount")); // no second strike before the ball crosses the net
    }

    [Fact]
    public void SwingAwayFromTheNetStrikesNothing()
    {
        Do("Input.mousePosition 0 50 0\nload RacketOffLine\nBall[0].transform.position 0 0.09 0\nInput.mousePressed true\nwait 0.0167");
        Do("Input.mousePosition 0 0 0\nwait 0.0167");
        Assert.Equal("True (0.00, 0.00, 0.00) 0", Do("RacketOffLine[0].backHit") + " " + Do("Ball[0].velocity") + " " + Do("OperationMonitor[0].rallyCount"));
    }

    [Fact]
    public void ServeWaitAndPauseHoldTheRacketAndPlayerTwoIsMirrored()
    {
        OffLineMatch();
        Do("OffLineGameController[0].serveInterval true\nOffLineGameController[0].ServerIsPlayer true\nwait 0.0167\nInput.mousePosition 30 0 0\nwait 0.0167");
        // While waiting to serve, the same mouse x of 30 moves the racket along z to -0.30 instead
        // of along x, and nothing is struck.
        Assert.Equal("True (0.00, 0.00, -0.30) 0", Do("RacketOffLine[0].servePosMove") + " " + Do("RacketOffLine[0].transform.position") + " " + Do("OperationMonitor[0].rallyCount"));
        Do("OffLineGameController[0].serveInterval false\nOffLineGameController[0].Pause true\nwait 0.0167");
        Assert.Equal("(0.00, 0.00, -0.30)", Do("RacketOffLine[0].transform.position"));
        // With aiCheck on, StartSet puts the racket back at startRacketPosition and turns
        // servePosMove on again.
        Do("OffLineGameController[0].Pause false\nPlayerRacket.aiCheck true\nRacketOffLine[0].startRacketPosition 0 0 -1\nRacketOffLine[0].StartSet");
        Assert.Equal("(0.00, 0.00, -1.00) True", Do("RacketOffLine[0].transform.position") + " " + Do("RacketOffLine[0].servePosMove"));
        Do("PlayerRacket.aiCheck false\nOffLineBattleSettingManager.Player2Racket 3\nload RacketOffLine\nRacketOffLine[1].isPlayer1 false\nInput.mousePosition 30 20 0\nwait 0.0167");
        // For player 2 with racket 3, power is 5 and the mouse input (30, 20) comes out negated as
        // (-0.30, 0, -0.20), with the racket turned 180 degrees.
        Assert.Equal("5 (-0.30, 0.00, -0.20) 180", Do("RacketOffLine[1].power") + " " + Do("RacketOffLine[1].transform.position") + " " + Do("RacketOffLine[1].transform.eulerAngles.y"));
    }

    [Fact]
    public void SlidingFloorSetsTheSideTheCpuReturnsTo()
    {
        Do("load SlideGimmick\nSlideGimmick[0].transform.position 0 0 0.2\nload EnemyRacket\nEnemyRacket[0].transform.position 0 0 1.5\nBall[0].transform.position 0 0.1 -1\nBall[0].Hit 0 0 6 0\nwait 1");
        Assert.Equal("0.8", Do("EnemyAI[0].AimSidePositionRight"));
        Vector3 p = (Vector3)Host.Do("Ball[0].transform.position"), v = (Vector3)Host.Do("Ball[0].velocity");
        // Traces the ball's straight path from its position and velocity to z -1.2, x + vx·(−1.2 −
        // z)/vz, and expects it to cross there at the same x of 0.8.
        Assert.Equal(0.8f, p.x + v.x * (-1.2f - p.z) / v.z, 3);
        Do("SlideGimmick[0].transform.position 0 0 -0.5\nwait 0.0167");
        // Moving the floor to z -0.5 changes the side x the CPU aims at to -0.4.
        Assert.Equal("-0.4", Do("EnemyAI[0].AimSideX"));
        // With no enemy set, turning the object off and on again leaves the gimmick component
        // disabled.
        Assert.Equal("False", Do("SlideGimmick[0].enemy null\nSlideGimmick[0].gameObject.SetActive false\nSlideGimmick[0].gameObject.SetActive true\nSlideGimmick[0].enabled"));
    }

    [Fact]
    public void SlopeHitByTheBallMakesTheCpuMisreadTheNextBounce()
    {
        Do("load SlopeGimmick\nEnemyRacket[0].transform.position 0 0 1.5\nSlopeGimmick[0].OnCollisionEnter Wall");
        // A collision with a wall leaves IrregularBound unset.
        Assert.Equal("False", Do("EnemyRacket[0].IrregularBound"));
        Do("SlopeGimmick[0].OnCollisionEnter Ball\nBall[0].transform.position 0 0.1 -1\nBall[0].Hit 0 0 6 0\nwait 0.0167");
        Assert.Equal("False", Do("EnemyRacket[0].IrregularBound"));
        // After the ball hits the slope and is struck toward the CPU, IrregularBound reads false
        // one frame later, yet the CPU has already picked a non-zero target x.
        Assert.NotEqual(0f, (float)Host.Do("EnemyRacket[0].targetX"));
        Assert.Equal("False", Do("SlopeGimmick[0].enemy null\nSlopeGimmick[0].gameObject.SetActive false\nSlopeGimmick[0].gameObject.SetActive true\nSlopeGimmick[0].enabled"));
    }
}
