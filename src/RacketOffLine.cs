/*
 * Drives one racket in an offline match. Start takes the racket number for its side from the
 * offline battle settings and binds the offline game controller. Each frame it skips work while
 * paused or after the game ends, and it holds the racket still while this side is serving.
 * Otherwise it computes rotation, power and curve. Once a struck ball has left its hit position,
 * it hands the hit data to the opposing player's AI and camera.
 */
using UnityEngine;

public class RacketOffLine : PlayerRacket
{
    [Header("----------RacketOffLine----------")]
    [SerializeField] OffLineGameController offLineGameController = null;//OffLineGameControllerの参照
    [SerializeField] PlayerRacket enemyPlayer = null;//相手側のPlayerの中心オブジェクトのPlayerRacketの参照
    [SerializeField] CameraMove enemyCameraMove = null;//敵のCameraMoveの参照

    public bool servePosMove = true;//サーブ時にラケットが動かないようにするのと、トスしている時にジャンプしないようにするフラグ

    protected override void Start()
    {
        // The racket number is picked before base.Start runs, and the controller is bound only
        // after it.
        RacketParaSet();

        if (isPlayer1)
        {
            playerRacketNumber = OffLineBattleSettingManager.Player1Racket;
        }
        else
        {
            playerRacketNumber = OffLineBattleSettingManager.Player2Racket;
        }

        base.Start();

        gameControllerBase = offLineGameController;
    }

    protected override void Update()
    {
        // Returning here also skips MoveCheck and base.Update, so nothing moves while paused or
        // after the game ends.
        if (gameControllerBase.Pause ||
            GameControllerBase.gameEnd)
        {
            return;
        }

        MoveCheck();

        base.Update();

        // While this side is serving, the racket stays in place and no rotation, power or curve is
        // computed.
        if (gameControllerBase.serveInterval &&
            offLineGameController.ServerIsPlayer)
        {
            servePosMove = true;
        }
        else
        {
            servePosMove = false;

            var tempPos = racketPosition;
            var start = chaseStartPos.x;

            // Player 2 is mirrored on X so both sides pass the same-handed values. For example, a
            // racket X of 1.5 with a chase start of -0.5 becomes -1.5 and 0.5.
            if (!isPlayer1)
            {
                tempPos.x = -tempPos.x;
                start = -start;
            }

            RacketRotation(tempPos, start, chaseMoveCheck);

            PowerCalculation();
            CurveCalculation();
        }
    }

    protected override void LateUpdate()
    {
        if (BallCollisionCheck())
        {
            Hit();
        }

        if (ballHitCheck)
        {
            // This is the ball's offset from where it was struck; the opponent is only told once
            // the ball has moved away.
            ballPosCheck = ball.transform.position - ballHitPos;

            if (ballPosCheck.x + ballPosCheck.y + ballPosCheck.z != 0)
            {
                //AIPlayerが動くフラグを動かす
                if (enemyPlayer != null)
                {
                    enemyPlayer.AIMoveCheck(ballPosCheck, ballHitPos);
                }

                var angle = GetAngle(Vector3.zero, resultPower);

                if (enemyCameraMove != null)
                {
                    enemyCameraMove.MoveCheck(ballPosCheck, ballHitPos,
                            resultPower, angle, false, 0f);
                }

                // Clearing the flag makes the AI and camera notices fire once per hit.
                ballHitCheck = false;
            }
        }

        base.LateUpdate();
    }

    //ボールを打つ
    void Hit()
    {
        // Hits made while moving backwards, hits on a ball marked noHit, and hits during the serve
        // toss are all ignored.
        if (backHit)
        {
            Debug.Log("下がりながら打ったね");
            return;
        }


        if (ball.noHit ||
            servePosMove)
        {
            return;
        }

        // Serve is read once before the hit and used for the counters below. The AI callback reads
        // Serve again at the time it runs.
        var serve = offLineGameController.Serve;

        PlayerRacketHit(serve, () => { AIHit(offLineGameController.Serve); }, playerAI);

        if (operationMonitor != null)
        {
            operationMonitor.RallyAdd();

            if (!serve)
            {
                operationMonitor.ServeAdd();
            }
            else
            {
                operationMonitor.ServeReturnAdd();
            }
        }

        CameraReset();
    }

    public override void StartSet()
    {
        // Resets the serve and movement state before each point. In AI mode the racket is also
        // placed at its start position. servePosMove blocks hits until the next Update sets it
        // again.
        servePosCheck = false;
        moveTime = 0f;
        moveFromPos = defaultRacketPosition;

        if (PlayerRacket.aiCheck)
        {
            racketPosition = startRacketPosition;
            this.transform.position = startRacketPosition;
        }

        servePosMove = true;

        base.StartSet();
    }
}
