/*
 * Regenerates lives over time and keeps the countdown in SaveData. On start or resume,
 * AwakeLifeCheck credits the lives earned since the saved LifeMoveTime and sets the countdown for
 * the next life. Each frame, Update counts that countdown down in real time and adds one life when
 * it reaches zero. UseLife and LifeAdd change the count and start or clear the timer, and
 * RecoveryTimeCheck formats the time left as mm:ss.
 */
using UnityEngine;
/// <summary>
/// /ライフ管理スクリプト
/// </summary>
public class LifeManager : MonoBehaviour
{
    /// <summary>
    /// Set by the catch-up calculation so that Update skips one countdown tick right after the
    /// countdown has been recomputed.
    /// </summary>
    private static bool lifeCheck = false;
    void Start()
    {
        AwakeLifeCheck();
    }

    void Update()
    {
        if (SaveData.LifeCount < ServerSave.LifeMax)
        {
            if (lifeCheck == false)
            {
                LifeRecoveryUpdate();
            }
        }

        if (lifeCheck)
        {
            lifeCheck = false;
        }
    }
    /// <summary>
    /// Only a resume (pause false) triggers the catch-up calculation.
    /// </summary>
    private void OnApplicationPause(bool pause)
    {
        if (pause == false)
        {
            AwakeLifeCheck();
            Debug.Log("復帰でのライフ確認");
        }
    }
    /// <summary>
    /// アプリ終了後の回復確認メソッド
    /// </summary>
    public static void AwakeLifeCheck()
    {
        if (SaveData.LifeCount >= ServerSave.LifeMax)
        {
            return;
        }

        lifeCheck = true;

        // Seconds needed to recover one life.
        int time = ServerSave.LifeRecoveryTime;

        System.DateTime nowTime = System.DateTime.Now;
        //ライフ変動時間
        System.DateTime lifeMoveTime = System.DateTime.Parse(SaveData.LifeMoveTime);

        double recoveryTime = (nowTime - lifeMoveTime).TotalSeconds;

        // Example: with LifeMax 5, 2 lives and 300 seconds per life, a full refill needs 900
        // seconds.
        float perfectRecoveryTime = (ServerSave.LifeMax - SaveData.LifeCount) * time;

        //アプリ終了した時間より最大ライフになるまでの時間が超えていた場合は完全回復
        if (recoveryTime >= perfectRecoveryTime)
        {
            // The countdown is set to zero when lives are full, and UseLife tests for that to
            // start a new one.
            SaveData.LifeCount = ServerSave.LifeMax;
            SaveData.LifeCounter = 0;
        }
        else
        {
            //アプリ終了時間を1ライフ回復時間で割ることで回復したライフ数を取得
            int addLife = Mathf.Clamp((int)(recoveryTime / time), 0, ServerSave.LifeMax - SaveData.LifeCount);
            //回復したライフ数を追加
            SaveData.LifeCount += addLife;

            //回復数ありで再計算
            if (addLife > 0)
            {
                //ライフ追加で回復した時間をライフ変動時間に足す
                System.TimeSpan tTimeSpan = new System.TimeSpan(0, 0, time * addLife);

                //ライフ変動時間を設定
                lifeMoveTime = lifeMoveTime + tTimeSpan;
                // The timestamp advances only by whole recovered intervals, so partial progress
                // toward the next life is kept.
                SaveData.LifeMoveTime = lifeMoveTime.ToString();
            }
            // Example: 700 seconds elapsed at 300 seconds per life adds 2 lives and leaves 300 −
            // 100 = 200 seconds until the next one.
            SaveData.LifeCounter = time - ((float)recoveryTime % time);
        }
    }

    /// <summary>
    /// ライフ回復の記録更新
    /// </summary>
    void LifeRecoveryUpdate()
    {
        // Unscaled time keeps the countdown running at real speed even when the game's time scale
        // changes.
        SaveData.LifeCounter -= Time.unscaledDeltaTime;

        if (SaveData.LifeCounter <= 0)
        {
            SaveData.LifeCount += 1;

            if (SaveData.LifeCount < ServerSave.LifeMax)
            {
                SaveData.LifeCounter = ServerSave.LifeRecoveryTime;
                SaveData.LifeMoveTime = System.DateTime.Now.ToString();
            }
            else
            {
                SaveData.LifeCounter = 0;
            }
        }
    }

    /// <summary>
    /// ライフ使用メソッド
    /// </summary>
    /// <param name="useCount">消費ライフ数</param>
    /// <returns>使用:true 使用できない:false</returns>
    public static bool UseLife(int useCount = 1)
    {
        // Fails without changing anything if there are not enough lives.
        int remainingLife = SaveData.LifeCount - useCount;

        if (remainingLife < 0)
        {
            return false;
        }

        // A new countdown starts only when none is running, for example when the player spends
        // from a full stock. Spending while one is already running keeps its remaining time.
        if (remainingLife <= ServerSave.LifeMax - 1)
        {
            if (SaveData.LifeCounter <= 0)
            {
                SaveData.LifeCounter = ServerSave.LifeRecoveryTime;
                SaveData.LifeMoveTime = System.DateTime.Now.ToString();
                Debug.Log("時間計測開始");
            }
        }
        SaveData.LifeCount = remainingLife;

        return true;
    }
    /// <summary>
    /// ライフ追加メソッド
    /// </summary>
    /// <param name="addLife">追加ライフ数</param>
    public static void LifeAdd(int addLife)
    {
        // No cap is applied here; the countdown is cleared once the count reaches LifeMax.
        SaveData.LifeCount += addLife;

        if (SaveData.LifeCount >= ServerSave.LifeMax)
        {
            SaveData.LifeCounter = 0;
        }
    }

    /// <summary>
    /// ライフ回復の残り時間確認用メソッド
    /// </summary>
    /// <returns>残り時間</returns>
    public static string RecoveryTimeCheck()
    {
        // One second is added so that the display rounds up: 59.3 seconds left shows as "01:00".
        float timer = SaveData.LifeCounter + 1f;

        if (SaveData.LifeCount >= ServerSave.LifeMax)
        {
            return string.Empty;
        }
        else
        {
            int min = (int)(timer / 60);
            int second = (int)(timer % 60);

            return min.ToString("00") + ":" + second.ToString("00");
        }
    }
}
