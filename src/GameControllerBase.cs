using UnityEngine;

/// <summary>
/// ゲーム進行の基底
/// </summary>
public class GameControllerBase : MonoBehaviour
{
    /// <summary>
    /// Static flags are shared and outlive a scene load. The instance fields belong to one
    /// controller.
    /// </summary>
    public static bool StageGame = false; //ステージモードか
    public static bool LevelSelectGame = false; //レベルセレクトからのゲームか
    public static bool IsDebug = false; //デバッグ表示
    public static bool gameEnd = false; //試合終了

    public bool Pause = false; //一時停止中
    public bool serveInterval = false; //サーブ待ち
    public bool Serve = false; //このポイントのサーブを打ったか
    public bool ServerIsPlayer = false; //サーバーがプレイヤーか
}
