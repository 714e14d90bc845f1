/*
 * Drives one reusable level button. The manager fills it through LevelButtonSet with a 1-based
 * level, the lock state and whether it is the current choice. The button then shows the level
 * number, lights one medal icon per saved medal and shows or hides the lock image. A click reports
 * the slot to the manager and switches the button to its enlarged, recoloured selected look.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// レベルセレクトボタンスクリプト
/// </summary>
public class LevelSelectNode : MonoBehaviour
{
    /// <summary>レベル表示テキスト</summary>
    [SerializeField]
    private Text levelText = null;
    /// <summary>レベル番号枠</summary>
    [SerializeField]
    private Image frame = null;
    /// <summary>レベル番号枠背景</summary>
    [SerializeField]
    private Image frame2 = null;
    /// <summary>メダル背景配列</summary>
    [SerializeField]
    private Image[] medalBacks = null;
    /// <summary>メダル配列</summary>
    [SerializeField]
    private GameObject[] medals = null;
    /// <summary>選択中の色</summary>
    [SerializeField]
    private Color selectFrameColor = Color.white;
    /// <summary>非選択中の色</summary>
    [SerializeField]
    private Color nonSelectFrameColor = Color.white;
    /// <summary>選択中の背景色</summary>
    [SerializeField]
    private Color selectBackColor = Color.white;
    /// <summary>非選択中の背景色</summary>
    [SerializeField]
    private Color nonSelectBackColor = Color.white;

    /// <summary>敵設定マネージャー</summary>
    private LevelSelectManager manager = null;
    /// <summary>ノード番号</summary>
    private int nodeNumber = 0;

    /// <summary>バトルレベル</summary>
    private int battleLevel = 0;
    /// <summary>
    /// Zero-based level, one less than the number shown on the button.
    /// </summary>
    public int BattleLevel { get { return battleLevel; } set { battleLevel = value; } }
    /// <summary>レベルロック</summary>
    [SerializeField]
    private Image lockImage = null;

    /// <summary>
    /// 選択番号設定
    /// </summary>
    /// <param name="manager">敵設定マネージャー</param>
    /// <param name="nodeNumber">ノード番号</param>
    /// <param name="level">バトルレベル</param>
    public void LevelButtonSet(LevelSelectManager manager, int nodeNumber, int level, bool lockCheck)
    {
        // The highlight is decided by level, not by slot, so the chosen enemy stays marked only on
        // its own page.
        if (manager.GetEnemyNumber == level - 1)
        {
            SelectOnChenge();
        }
        else
        {
            SelectOffChenge();
        }

        this.manager = manager;
        this.nodeNumber = nodeNumber;
        levelText.text = level.ToString();

        // Medal icons are lit in order: with 2 medals saved, icons 0 and 1 show and the rest hide.
        int clearMedalCount = SaveData.LevelSelectClearLoad(level);

        for (int i = 0; i < medals.Length; i++)
        {
            if (i < clearMedalCount)
            {
                medals[i].SetActive(true);
            }
            else
            {
                medals[i].SetActive(false);
            }
        }

        BattleLevel = level - 1;

        SelectLockChange(lockCheck);
    }

    /// <summary>
    /// 敵設定ボタン
    /// </summary>
    public void EnemySet()
    {
        // The manager un-highlights the old slot first; only then is this node highlighted and
        // made the remembered slot.
        manager.EnemySet(nodeNumber);
        SelectOnChenge();
        manager.SetNodeNumber = nodeNumber;
    }
    /// <summary>
    /// 選択様に変更
    /// </summary>
    public void SelectOnChenge()
    {
        // Selection is shown by scaling the button to 1.2 times and recolouring its frame,
        // background and medal backs; SelectOffChenge restores them.
        transform.localScale = new Vector3(1.2f, 1.2f, 1);
        frame.color = selectFrameColor;
        frame2.color = selectBackColor;
        for (int i = 0; i < medalBacks.Length; i++)
        {
            medalBacks[i].color = selectBackColor;
        }
    }
    /// <summary>
    /// 非選択様に変更
    /// </summary>
    public void SelectOffChenge()
    {
        transform.localScale = new Vector3(1f, 1f, 1);
        frame.color = nonSelectFrameColor;
        frame2.color = nonSelectBackColor;

        for (int i = 0; i < medalBacks.Length; i++)
        {
            medalBacks[i].color = nonSelectBackColor;
        }
    }
    /// <summary>
    /// ロック状態の表示メソッド
    /// </summary>
    /// <param name="lockCheck">ロック状態のboolチェック</param>
    void SelectLockChange(bool lockCheck)
    {
        lockImage.gameObject.SetActive(lockCheck);
    }

}
