/*
 * Loads the scene named in toScene one frame after this scene starts, so the loading screen is
 * drawn before the load begins.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// クッション用スクリプト
/// ロード画面を表示してからシーン遷移する時に使用する
/// </summary>
public class LoadCushion : MonoBehaviour
{

    public static bool MainEnd = false;
    public SceneName toScene = SceneName.Title;

    IEnumerator Start()
    {
        yield return null;

        SceneManager.LoadScene(toScene.ToString());

    }
}
