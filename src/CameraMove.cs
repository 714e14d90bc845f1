/*
 * Points the camera along a stroke by setting its yaw to the given angle in degrees, and resets it
 * to no rotation.
 */
using UnityEngine;

/// <summary>
/// プレイヤーのカメラ
/// </summary>
public class CameraMove : MonoBehaviour
{
    /// <summary>打球の向きへカメラを向ける</summary>
    public void MoveCheck(Vector3 ballPosCheck, Vector3 ballHitPos, Vector3 power, float angle, bool smash, float delay)
    {
        transform.eulerAngles = new Vector3(0, angle, 0);
    }

    /// <summary>正面に戻す</summary>
    public void CameraReset()
    {
        transform.eulerAngles = Vector3.zero;
    }
}
