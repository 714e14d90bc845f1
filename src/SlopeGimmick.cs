using UnityEngine;
/// <summary>
/// 傾斜ギミック
/// </summary>
public class SlopeGimmick : MonoBehaviour
{
    /// <summary>敵側ラケットスクリプト</summary>
    [SerializeField]
    private EnemyRacket enemy = null;

    /// <summary>
    /// With no enemy racket the gimmick disables itself; collision messages still arrive, so
    /// OnCollisionEnter skips a missing racket.
    /// </summary>
    private void OnEnable()
    {
        if (enemy == null)
        {
            this.enabled = false;
        }
    }
    /// <summary>
    /// ぶつかったらボールの動きに不規則性をもたせる
    /// </summary>
    /// <param name="collision">ぶつかったオブジェクト</param>
    void OnCollisionEnter(Collision collision)
    {
        // Only balls trigger the irregular bounce; the flag is set here and never cleared in this
        // class.
        if (enemy != null && collision.gameObject.tag == GameTagName.Ball.ToString())//ボールだったら
        {
            enemy.IrregularBound = true;
        }
    }
}
