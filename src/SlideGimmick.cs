/*
 * Sets an aim value on the assigned enemy AI each frame, based on which side of z = 0 this object
 * is on and how far it is from z = 0.
 */
using UnityEngine;
/// <summary>
/// 滑る床
/// </summary>
public class SlideGimmick : MonoBehaviour
{


    /// <summary>敵AIスクリプト</summary>
    [SerializeField]
    private EnemyAI enemy = null;

    /// <summary>右側か</summary>
    private bool rightPos = false;

    /// <summary>
    /// Without an enemy to write to, the component turns itself off so that Update never runs.
    /// </summary>
    private void OnEnable()
    {
        if (enemy == null)
        {
            this.enabled = false;
        }
    }
    private void Update()
    {
        // At exactly z = 0 neither branch runs, so the previous side is kept.
        if (transform.position.z > 0)
        {
            if (rightPos == false)
            {
                rightPos = true;
            }

        }
        else if (transform.position.z < 0)
        {
            if (rightPos)
            {
                rightPos = false;
            }
        }

        if (rightPos)
        {
            // On the right side, positions within 0.3 of centre give 0.8; farther positions give
            // 0.4.
            if (Mathf.Abs(transform.position.z) <= 0.3f)
            {
                enemy.AimSidePositionRight = 0.8f;
            }
            else
            {
                enemy.AimSidePositionRight = 0.4f;
            }
        }
        else
        {
            // On the left side the test is reversed: 0.8 applies only at a distance of 1 or more.
            if (Mathf.Abs(transform.position.z) >= 1)
            {
                enemy.AimSidePositionLeft = 0.8f;
            }
            else
            {
                enemy.AimSidePositionLeft = 0.4f;
            }
        }
    }
}
