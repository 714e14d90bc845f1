/*
 * Holds how far to each side the CPU returns the ball. Setting either distance also picks that
 * side, so AimSideX follows the last one set: after AimSidePositionLeft = 0.6 it is -0.6.
 */
using UnityEngine;

/// <summary>
/// CPUのAI
/// </summary>
public class EnemyAI : MonoBehaviour
{
    /// <summary>
    /// Both distances start at 0.4, so the first return goes to x 0.4.
    /// </summary>
    private float aimSidePositionRight = 0.4f;
    private float aimSidePositionLeft = 0.4f;
    private bool aimRight = true; //最後に設定された側を狙う

    /// <summary>対戦中の敵マスター</summary>
    public EnemyMst enemyMst { get { return MstData.EnemyMsts[EnemyRacket.setNumber]; } }
    /// <summary>右に返す距離</summary>
    public float AimSidePositionRight { get { return aimSidePositionRight; } set { aimSidePositionRight = value; aimRight = true; } }
    /// <summary>左に返す距離</summary>
    public float AimSidePositionLeft { get { return aimSidePositionLeft; } set { aimSidePositionLeft = value; aimRight = false; } }
    /// <summary>返球が落ちる横位置</summary>
    public float AimSideX { get { return aimRight ? aimSidePositionRight : -aimSidePositionLeft; } }
}
