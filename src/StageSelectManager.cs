/*
 * Loads the StageMst table once, on first access, taking each row's first cell as the stage name.
 */
using UnityEngine;

/// <summary>
/// ステージ選択画面
/// </summary>
public class StageSelectManager : MonoBehaviour
{
    private static StageMst[] stages = null;

    /// <summary>ステージマスター（StageMst.csv）</summary>
    public static StageMst[] stageMsts { get { return stages ?? (stages = MstData.Load("StageMst", c => new StageMst { name = c[0] })); } }
}
