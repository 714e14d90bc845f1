using UnityEngine;

/// <summary>
/// オフライン対戦設定
/// </summary>
public class OffLineBattleSettingManager : MonoBehaviour
{
    /// <summary>
    /// Static, so the choice is kept across a scene load.
    /// </summary>
    public static int Player1Racket = 0; //プレイヤー1のラケット番号
    public static int Player2Racket = 0; //プレイヤー2のラケット番号
}
