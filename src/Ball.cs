/*
 * Moves the ball each frame by its velocity, adding the curve given at the hit to x velocity.
 * After a hit it cannot be hit again until its z sign differs from the side it was struck on.
 */
using UnityEngine;

/// <summary>
/// ボール（打たれた速度で進む）
/// </summary>
public class Ball : MonoBehaviour
{
    public Vector3 velocity = Vector3.zero; //速度
    public bool noHit = false; //打たれてから相手コートに渡るまで打てない
    private float curve = 0; //横への曲がり
    private float hitSide = 0; //打たれた側（zの符号）

    /// <summary>打たれる</summary>
    public void Hit(Vector3 power, float curve)
    {
        velocity = power;
        this.curve = curve;
        noHit = true;
        // Mathf.Sign gives 1 at zero, so a hit exactly at z 0 counts as the +z side.
        hitSide = Mathf.Sign(transform.position.z);
    }

    void Update()
    {
        // Curve acts as sideways acceleration per second.
        velocity.x += curve * Time.deltaTime;
        transform.position += velocity * Time.deltaTime;
        //ネットを越えたら打てる
        if (noHit && Mathf.Sign(transform.position.z) != hitSide)
        {
            noHit = false;
        }
    }
}
