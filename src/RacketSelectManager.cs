/*
 * Remembers which scene racket selection goes back to; Title until BackSceneSet changes it.
 */
using UnityEngine;

/// <summary>
/// ラケット選択画面
/// </summary>
public class RacketSelectManager : MonoBehaviour
{
    /// <summary>戻り先のシーン</summary>
    public static SceneName backScene = SceneName.Title;

    public static void BackSceneSet(SceneName scene)
    {
        backScene = scene;
    }
}
