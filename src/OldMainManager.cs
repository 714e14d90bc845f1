/*
 * Keeps one back action that runs when Escape is pressed. Setting it creates a manager object if
 * none is found, so some Update is there to check the key.
 */
using UnityEngine;

/// <summary>
/// 端末の戻るキー（Escape）とダイアログの表示
/// </summary>
public class OldMainManager : MonoBehaviour
{
    private static System.Action backAction = null; //戻るキーで実行

    /// <summary>戻るキーの処理を設定</summary>
    public static void NewSceneBackAction(System.Action action)
    {
        // A new action replaces the previous one.
        backAction = action;
        if (FindObjectOfType<OldMainManager>() == null)
        {
            new GameObject("OldMainManager").AddComponent<OldMainManager>();
        }
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape) && backAction != null)
        {
            backAction();
        }
    }

    /// <summary>ダイアログの表示切替</summary>
    public static void DialogActive(bool on, GameObject dialog)
    {
        dialog.SetActive(on);
    }
}
