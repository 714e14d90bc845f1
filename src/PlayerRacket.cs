/*
 * Moves a racket toward touch input, or for AI toward a predicted point, derives stroke velocity
 * and curve from movement, and hits the ball near the grip point. Start fixes the base position
 * and power. MoveCheck sets racketPosition, Update eases the transform toward it, and LateUpdate
 * stores it, so PowerCalculation sees one frame's swing. Forward is +1 for player 1 and -1 for
 * player 2, so the same math serves both sides.
 */
using UnityEngine;

/// <summary>
/// プレイヤーのラケット（プレイヤー1は -z側、プレイヤー2は +z側）
/// </summary>
public class PlayerRacket : MonoBehaviour
{
    public static bool aiCheck = false; //AIが開始位置から始めるか

    [SerializeField] protected Ball ball = null; //ボール
    [SerializeField] protected CameraMove cameraMove = null; //自分のカメラ
    [SerializeField] protected OperationMonitor operationMonitor = null; //プレイ記録
    [SerializeField] protected bool isPlayer1 = true; //プレイヤー1か
    [SerializeField] protected bool playerAI = false; //AIが打つか
    [SerializeField] protected Vector3 startRacketPosition = Vector3.zero; //AIの開始位置

    protected GameControllerBase gameControllerBase = null;
    protected int playerRacketNumber = 0; //ラケット番号
    protected Vector3 racketPosition; //タッチで動かす位置
    protected Vector3 defaultRacketPosition; //基本位置
    protected Vector3 moveFromPos; //移動開始位置
    /// <summary>
    /// Update raises it by 4 per second, so from 0 it reaches 1 in 0.25 s.
    /// </summary>
    protected float moveTime = 1f; //移動開始位置からの移動割合
    protected Vector3 chaseStartPos; //タッチを始めた位置
    protected bool chaseMoveCheck = false; //タッチ中か
    protected bool servePosCheck = false; //サーブ位置で待っているか
    protected bool backHit = false; //ネットから離れながら振った
    protected Vector3 resultPower; //打球の速度
    protected float resultCurve = 0; //打球の曲がり
    protected bool ballHitCheck = false; //打った後、相手に知らせる前か
    protected Vector3 ballHitPos; //打った位置
    protected Vector3 ballPosCheck; //打った位置からのボールの移動
    private Vector3 gripOffset; //グリップ位置
    private Vector3 lastRacketPosition; //前フレームの位置
    /// <summary>
    /// Replaced in Start by the master power of the racket in use.
    /// </summary>
    private int power = 6; //ラケットの強さ
    private Vector3 aiTarget; //AIの目標位置
    private bool aiMove = false; //AIが目標へ動くか

    /// <summary>前向き（ネットの方向）</summary>
    float Forward { get { return isPlayer1 ? 1f : -1f; } }

    protected virtual void Start()
    {
        defaultRacketPosition = transform.position;
        racketPosition = defaultRacketPosition;
        moveFromPos = defaultRacketPosition;
        lastRacketPosition = defaultRacketPosition;
        // An index outside the racket table throws here.
        power = MstData.RacketMsts[playerRacketNumber].power;
        // Before any swing, a stroke goes straight at the net at full power.
        resultPower = new Vector3(0, 0, Forward) * power;
    }

    /// <summary>グリップ設定画面で保存した位置を打点に使う</summary>
    protected void RacketParaSet()
    {
        // Until this runs gripOffset is zero, so BallCollisionCheck measures from the racket
        // centre.
        gripOffset = new Vector3(SaveData.RacketGripPosX, SaveData.RacketGripPosY, 0);
    }

    /// <summary>タッチ（AIは目標）へラケットを動かす。サーブ待ちのサーバーは動かない</summary>
    protected void MoveCheck()
    {
        // The server stays put while waiting to serve.
        servePosCheck = gameControllerBase.serveInterval && gameControllerBase.ServerIsPlayer;
        if (servePosCheck)
        {
            return;
        }
        if (playerAI)
        {
            // The AI moves only after AIMoveCheck sets aiMove, and StartSet clears it.
            if (aiMove) racketPosition = Vector3.MoveTowards(racketPosition, aiTarget, 3f * Time.deltaTime);
            return;
        }
        bool touch = Input.GetMouseButton(0);
        if (touch)
        {
            //画面の100ピクセルを1mとし、プレイヤー2は向きが逆
            Vector3 pos = Input.mousePosition * 0.01f * Forward;
            racketPosition = defaultRacketPosition + new Vector3(pos.x, 0, pos.y);
            // Only the first frame of a touch records the start point.
            if (!chaseMoveCheck) chaseStartPos = racketPosition;
        }
        chaseMoveCheck = touch;
    }

    protected virtual void Update()
    {
        // Clamped at 1, so the racket rests at racketPosition once arrived.
        moveTime = Mathf.Min(moveTime + Time.deltaTime * 4f, 1f);
        transform.position = Vector3.Lerp(moveFromPos, racketPosition, moveTime);
    }

    protected virtual void LateUpdate()
    {
        // Runs after every Update, so the next frame's swing is the movement since this frame.
        lastRacketPosition = racketPosition;
    }

    /// <summary>タッチ開始位置からの横移動でラケットを傾ける</summary>
    protected void RacketRotation(Vector3 pos, float start, bool chase)
    {
        // A 0.5 unit sideways drag gives 45 degrees; one unit or more clamps at 90.
        float angle = chase ? Mathf.Clamp((pos.x - start) * 90f, -90f, 90f) : 0f;
        transform.eulerAngles = new Vector3(0, isPlayer1 ? 0 : 180, -angle);
    }

    /// <summary>振りの向きと強さ（止まっている間は最後の振り）。ネットから離れる振りは backHit</summary>
    protected void PowerCalculation()
    {
        Vector3 swing = racketPosition - lastRacketPosition;
        // A still racket keeps the last power and backHit.
        if (swing.magnitude > 0)
        {
            backHit = swing.z * Forward < 0;
            // Only the direction comes from the swing; the speed is always power.
            resultPower = swing.normalized * power;
        }
    }

    /// <summary>横振りで曲がりをつける</summary>
    protected void CurveCalculation()
    {
        // Sideways power 4 gives curve -2, bending against the sideways direction.
        resultCurve = -resultPower.x * 0.5f;
    }

    /// <summary>ボールが打点に届いたか</summary>
    protected bool BallCollisionCheck()
    {
        // The ball must be within 0.3 of the grip point.
        return Vector3.Distance(ball.transform.position, transform.position + gripOffset) <= 0.3f;
    }

    /// <summary>打つ（AIは aiHit）。サーブならサーブ済みにする</summary>
    protected void PlayerRacketHit(bool serve, System.Action aiHit, bool ai)
    {
        if (ai)
        {
            aiHit();
        }
        else
        {
            ball.Hit(resultPower, resultCurve);
        }
        // Recorded for later path reading; ballHitCheck stays true until StartSet.
        ballHitPos = ball.transform.position;
        ballHitCheck = true;
        if (!serve) gameControllerBase.Serve = true;
    }

    /// <summary>AIの打球：相手コートの中央へ。サーブは弱く</summary>
    protected void AIHit(bool serve)
    {
        Vector3 ballPos = ball.transform.position;
        // The aim is (0, ball height, 1.2 toward the opponent); with power 6 a serve has speed 6
        // and other hits 4.2.
        ball.Hit((new Vector3(0, ballPos.y, 1.2f * Forward) - ballPos).normalized * power * (serve ? 1f : 0.7f), 0);
    }

    /// <summary>相手の打球が自分の位置に来る地点を目標にする</summary>
    public void AIMoveCheck(Vector3 ballPosCheck, Vector3 ballHitPos)
    {
        // ballPosCheck is the ball's movement since the hit: hit at x 0, z 1, movement (0.5,0,-2),
        // racket z -3 gives rate 2 and target x 1.
        float rate = (defaultRacketPosition.z - ballHitPos.z) / ballPosCheck.z;
        aiTarget = new Vector3(ballHitPos.x + ballPosCheck.x * rate, defaultRacketPosition.y, defaultRacketPosition.z);
        aiMove = true;
    }

    /// <summary>打球の向きの角度（度）</summary>
    protected float GetAngle(Vector3 from, Vector3 to)
    {
        // 0 degrees is straight along +z and 90 along +x; a move of (1,0,1) gives 45.
        return Mathf.Atan2(to.x - from.x, to.z - from.z) * Mathf.Rad2Deg;
    }

    protected void CameraReset()
    {
        cameraMove.CameraReset();
    }

    /// <summary>次のポイントの準備</summary>
    public virtual void StartSet()
    {
        // Clears stroke state so the next point starts unhit and the AI stays still.
        ballHitCheck = false;
        backHit = false;
        aiMove = false;
    }
}
