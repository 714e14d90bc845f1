/*
 * Loads the named scene at once through SceneManager.LoadScene, with no fade done here.
 */
using UnityEngine.SceneManagement;

/// <summary>
/// シーン遷移
/// </summary>
public static class SceneChange
{
    /// <summary>フェードしてシーン遷移</summary>
    public static void FadeCanvasGroup(string sceneName)
    {
        SceneManager.LoadScene(sceneName);
    }
}
