/*
 * While the ball travels toward +z, reads its path once per stroke, slides toward the predicted x
 * at 3 units per second, and returns it toward the AI's aim once it is in reach.
 */
using UnityEngine;

/// <summary>
/// CPU側ラケット（+z側から -z側へ返す）
/// </summary>
public class EnemyRacket : MonoBehaviour
{
    public static int setNumber = 0; //対戦レベル（0始まり）
    public static bool aiNumberSet = false; //レベルでAIを設定するか

    [SerializeField] private Ball ball = null; //ボール
    /// <summary>
    /// Its AimSideX decides where each return lands.
    /// </summary>
    [SerializeField] private EnemyAI enemyAI = null; //返球先を決めるAI
    private bool pathRead = false; //今の打球のコースを読んだか
    private float targetX = 0; //読んだ打球の到達位置

    /// <summary>次のバウンドを読み違える</summary>
    public bool IrregularBound { get; set; }

    void Update()
    {
        Vector3 ballPos = ball.transform.position;
        //こちらへ来ない打球は追わない
        if (ball.velocity.z <= 0)
        {
            // Clearing the flag makes the next incoming stroke be read afresh.
            pathRead = false;
            return;
        }
        if (!pathRead)
        {
            // Straight-line prediction at the racket's z: a ball at x 0, z -1 with velocity
            // (1,0,4) and racket z 3 needs (3+1)/4 = 1 s, giving targetX 1.
            targetX = ballPos.x + ball.velocity.x * (transform.position.z - ballPos.z) / ball.velocity.z;
            if (IrregularBound)
            {
                // The misread applies to one stroke only, by up to half a unit either way.
                targetX += Random.Range(-0.5f, 0.5f);
                IrregularBound = false;
            }
            pathRead = true;
        }
        transform.position = new Vector3(Mathf.MoveTowards(transform.position.x, targetX, 3f * Time.deltaTime), transform.position.y, transform.position.z);

        //届いたボールをAIの狙う横位置へ返す
        if (ballPos.z >= transform.position.z && Mathf.Abs(ballPos.x - transform.position.x) <= 0.3f)
        {
            // The return has speed 6 toward z -1.2 and negative z velocity, so the next frame
            // stops following it.
            ball.Hit((new Vector3(enemyAI.AimSideX, ballPos.y, -1.2f) - ballPos).normalized * 6f, 0);
        }
    }
}
