/*
 * Holds the chosen training menu, Serve by default.
 */
using UnityEngine;

/// <summary>
/// トレーニング選択画面
/// </summary>
public class TrainingSelectManager : MonoBehaviour
{
    public enum Menu { Serve, Receive, Smash }

    /// <summary>選択中のトレーニング</summary>
    public static Menu menu = Menu.Serve;
}
