/*
 * Runs the CPU-battle level select screen. It restores the last enemy, difficulty and point
 * setting from SaveData, builds 25 level buttons from a template, and shows one page of 25 levels
 * at a time. Pages beyond the number unlocked by the saved medal total are shown as locked, with
 * the medals still needed. Every change to difficulty or points is saved immediately. BattleStart
 * hands the chosen enemy and match rules to the game scene. Debug methods can reset or grant
 * medals, and then recount and redraw the page.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// レベルセレクト画面
/// </summary>
public class LevelSelectManager : MonoBehaviour
{
    /// <summary>
    /// Inactive template that the 25 page buttons are cloned from, as siblings under its parent.
    /// </summary>
    [SerializeField]
    private LevelSelectNode enemySelectOriginal = null; //敵選択ボタン
    [SerializeField]
    private GameObject[] tagsWhiteFilter = null; //タグ
    [SerializeField]
    private Text levelText = null; //レベル
    /// <summary>
    /// Page index, wrapping from 0 to maxTagNumber; page n shows levels n*25+1 to n*25+25.
    /// </summary>
    private int tagNumber = 0; //現在のタグ数
    private int enemyNumber = 0; //現在の敵の数
    /// <summary>
    /// Slot (0–24) of the highlighted button on the current page, so EnemySet can un-highlight it
    /// when another is picked.
    /// </summary>
    private int selectNodeNumber = 0; //現在選択しているノードの番号
    /// <summary>
    /// Static, so the value outlives this screen and is read elsewhere through GetDifficulty; it is
    /// also an index into difficultyName.
    /// </summary>
    private static int difficulty = 0; //難易度設定
    [SerializeField]
    private Text difficultyText = null; //難易度テキスト

    /// <summary>ポイントセット配列 左勝利ポイント 右セット数</summary>
    private int[][] stagePointNumber = { new int[] { 3, 1 }, new int[] { 5, 1 }, new int[] { 8, 1 }, new int[] { 11, 1 }, new int[] { 3, 3 }, new int[] { 5, 3 }, new int[] { 8, 3 }, new int[] { 11, 3 } };
    private string[] difficultyName = { "Easy", "Normal", "Hard" };
    /// <summary>ポイントポイントセット設定</summary>
    private static int pointsSetNumber = 0;
    /// <summary>ポイントセットテキスト</summary>
    [SerializeField]
    private Text pointSetText = null;

    /// <summary>総メダル獲得数</summary>
    private int medalCount = 0;
    /// <summary>メダルカウント表示用テキスト</summary>
    [SerializeField]
    private Text medalCountText = null;

    [SerializeField]
    private GameObject tutorialDialog = null;
    /// <summary>ネクストレベル選択リスト</summary>
    private List<LevelSelectNode> enemySelectNodes = new List<LevelSelectNode>();
    /// <summary>
    /// Eight pages in total (0–7), so the last label reads "176～200".
    /// </summary>
    private int maxTagNumber = 7;//最大タグ数
    /// <summary>アンロック可能タグ数</summary>
    private int openTagNumber = 3;
    /// <summary>
    /// Zero-based level of the chosen enemy; nodes compare it with their 1-based level minus one to
    /// decide whether to highlight.
    /// </summary>
    public int GetEnemyNumber { get { return enemyNumber; } }
    public int SetNodeNumber { set { selectNodeNumber = value; } }
    public static int GetDifficulty { get { return difficulty; } }
    /// <summary>ポイント設定数取得</summary>
    public static int GetPointsSetNumber { get { return pointsSetNumber; } }
    [SerializeField]
    private GameObject lockParent = null;
    /// <summary>レベル表示用ゲームオブジェクトカラー配列</summary>
    [SerializeField]
    private Color[] levelTextColors = null;
    /// <summary>解放必要メダル数テキスト</summary>
    [SerializeField]
    private Text openMedalCountText = null;
    /// <summary>解放まで必要メダル数テキスト</summary>
    [SerializeField]
    private Text remainingCountText = null;

    /// <summary>メダルアンロック必要枚数</summary>
    private int[] levelLock = null;
    [SerializeField]
    private GameObject DebugUIs = null;

    /// <summary>
    /// The Start order matters: the back action and BGM are set first, and the debug panel is
    /// hidden unless debug mode is on, before the page is built.
    /// </summary>
    void Start()
    {
        //戻るボタンを遷移先で設定する。
        OldMainManager.NewSceneBackAction(TitleButton);

        //音量設定高め
        SoundManager.Volume.Bgm = 1.0f;

        //BGM設定
        SoundManager.PlayBgm(SoundName.Bgm.BGM_Title.ToString());

        if (!GameControllerBase.IsDebug)
        {
            DebugUIs.SetActive(false);
        }

        Initialize();
    }
    /// <summary>
    /// 初期化
    /// </summary>
    void Initialize()
    {
        //Lock取得
        this.levelLock = MstData.LevelLock;

        //フリーバトルをフラグがたっていないと開始しチュトリアル開始
        if (SaveData.FirstFreeBattle == 0)
        {
            // The flag is set on the first visit, so the tutorial is offered at most once, and
            // only if no free battle has been played yet.
            SaveData.FirstFreeBattle = 1;

            if (SaveData.FreeBattleCountRecord == 0)
            {
                TutorialDialogOn();
            }
        }

        // Must run before EnemySelectButtonChange, because the lock test there depends on
        // openTagNumber.
        MedalCountCheck();
        //敵選択レベルテキスト
        difficulty = SaveData.CPUBattleSelectDifficulty;

        pointsSetNumber = SaveData.CPUBattleSelectPoins;


        //最新だと選択状態で選択されていたボタンの後ろに表示されないため
        //ボタン生成したら最後に表示状態にする
        enemySelectOriginal.gameObject.SetActive(false);

        // One button exists per slot and is reused for every page; only the labels, medals and
        // lock state are rewritten.
        for (int i = 0; i < 25; i++)
        {
            LevelSelectNode node = Instantiate(enemySelectOriginal);
            enemySelectNodes.Add(node);
            node.transform.SetParent(enemySelectOriginal.transform.parent);
        }

        //前回のバトルレベルで初期化
        int lastBattleLevel = SaveData.LastCPUBattleEnemy;
        // Example: a saved enemy of 57 (level 58) gives page 2, slot 7.
        enemyNumber = lastBattleLevel;
        selectNodeNumber = lastBattleLevel % 25;
        tagNumber = lastBattleLevel / 25;

        EnemySelectButtonChange();

        // The buttons are activated only after EnemySelectButtonChange has filled them, as the
        // template was deactivated above.
        for (int i = 0; i < enemySelectNodes.Count; i++)
        {
            enemySelectNodes[i].gameObject.SetActive(true);
        }

        DifficultySelectSet();
        PointsSet();
    }
    /// <summary>
    /// メダル枚数の確認
    /// </summary>
    public void MedalCountCheck()
    {
        // Each medal counter j, as kept by ClearSaveUpdate, counts the levels with at least j+1
        // medals, so the sum of the three counters is the total number of medals.
        medalCount = 0;

        for (int i = 0; i < 3; i++)
        {
            medalCount += SaveData.MedalCountSaveLoad(i);
        }

        medalCountText.text = medalCount.ToString();

        //開いているタグのナンバーを取得
        openTagNumber = 3;

        // Only consecutive thresholds count: with levelLock {10, 20, 30} and 25 medals, the loop
        // stops at 30 and the result is 5.
        for (int i = 0; i < levelLock.Length; i++)
        {
            if (medalCount >= levelLock[i])
            {
                openTagNumber += 1;
            }
            else
            {
                break;
            }
        }

        //最低はフリーの3
        //最大はフリーの3とレベル解放分のタグ
        openTagNumber = Mathf.Clamp(openTagNumber, 3, 3 + levelLock.Length);
    }

    /// <summary>
    /// タグ数ボタン Up Downメソッド
    /// </summary>
    /// <param name="up">上のボタンでtrueメソッド</param>
    public void EnemyTagNumberUpDown(bool up)
    {
        tagNumber = UpDownSet(tagNumber, maxTagNumber, up);
        EnemySelectButtonChange();
    }

    /// <summary>
    /// 今回選んでいるタグで敵選択テキストを変更
    /// </summary>
    void EnemySelectButtonChange()
    {
        // Example: page 2 is labelled "51～75".
        levelText.text = (tagNumber * 25 + 1).ToString() + "～" + ((tagNumber + 1) * 25).ToString();

        //フリーバトルはロックしない
        //タグが増えるとロックされる
        bool lockCheck = false;

        // A page is locked only when its index is greater than openTagNumber. Because
        // openTagNumber is at least 3, pages 0–3 are never locked.
        if (openTagNumber < tagNumber)
        {
            lockCheck = true;
        }

        for (int i = 0; i < enemySelectNodes.Count; i++)
        {
            // Each button receives its 1-based level, for example slot 4 on page 1 gives 30. The
            // node stores that level minus one as its BattleLevel.
            enemySelectNodes[i].LevelButtonSet(this, i, tagNumber * enemySelectNodes.Count + (i + 1), lockCheck);
        }

        //ロック状態だったら
        lockParent.SetActive(lockCheck);

        if (lockCheck)
        {
            // A locked page is at least page 4, so page 4 reads levelLock[0]. The remaining count
            // is the threshold minus the current medal total.
            levelText.color = levelTextColors[1];

            //ロックを起きで分けている
            int openMedalCount = levelLock[tagNumber - 4];

            //解除必要メダル
            openMedalCountText.text = openMedalCount.ToString() + Localization.GetText("268");

            //残り必要なメダル
            remainingCountText.text = (openMedalCount - medalCount).ToString() + Localization.GetText("268");
        }
        else
        {
            levelText.color = levelTextColors[0];
        }

    }

    /// <summary>
    /// バトルスタートボタン
    /// </summary>
    public void BattleStart()
    {
        // The static fields are written before the scene fade so that the game scene can read the
        // chosen enemy and the rules.
        EnemyRacket.setNumber = enemyNumber;
        EnemyRacket.aiNumberSet = true;
        //次回のレベルセレクトをこのレベルで開く
        SaveData.LastCPUBattleEnemy = enemyNumber;

        GameControllerBase.LevelSelectGame = true;
        // Example: index 5 means a match of 3 sets, each won at 5 points.
        PlayGameController.WinSetPoint = stagePointNumber[pointsSetNumber][0];
        PlayGameController.SetCount = stagePointNumber[pointsSetNumber][1];

        ///フリーバトルの回数をあげる
        SaveData.FreeBattleCountRecord += 1;
        // FreeBattleCountRecord is incremented before the fade, which is also what stops the
        // tutorial from appearing on later visits.
        SceneChange.FadeCanvasGroup(SceneName.Game.ToString());
    }

    /// <summary>
    /// 敵選択セットメソッド
    /// </summary>
    /// <param name="nodeNumber">選択したノード番号</param>
    public void EnemySet(int nodeNumber)
    {
        // Called by the node, which highlights itself and updates selectNodeNumber afterwards.
        // Clicking the already selected node therefore turns it off and then back on.
        enemyNumber = enemySelectNodes[nodeNumber].BattleLevel;

        enemySelectNodes[selectNodeNumber].SelectOffChenge();
    }

    /// <summary>
    /// 難易度ボタン Up Downメソッド
    /// </summary>
    /// <param name="up">上ボタンでtrue</param>
    public void DifficultyUpDown(bool up)
    {
        // Wraps across the three names: going up from Hard returns to Easy.
        difficulty = UpDownSet(difficulty, difficultyName.Length - 1, up);
        DifficultySelectSet();
    }
    /// <summary>
    /// 難易度テキスト設定メソッド
    /// </summary>
    void DifficultySelectSet()
    {
        // Saved immediately, so the choice survives a return to this screen.
        difficultyText.text = difficultyName[difficulty];
        SaveData.CPUBattleSelectDifficulty = difficulty;
    }

    /// <summary>
    /// ポイントセットボタン Up Downメソッド
    /// </summary>
    /// <param name="up">上ボタンでtrue</param>
    public void PointSetUpDown(bool up)
    {
        // Wraps across the eight rows of stagePointNumber.
        pointsSetNumber = UpDownSet(pointsSetNumber, stagePointNumber.Length - 1, up);
        PointsSet();
    }
    /// <summary>
    /// ポイントセットのテキスト設定メソッド
    /// </summary>
    void PointsSet()
    {
        // Shows the win points and the set count from the selected row, each followed by a
        // localized word, and saves the index.
        pointSetText.text = stagePointNumber[pointsSetNumber][0] + " " + Localization.GetText("156") + " " + stagePointNumber[pointsSetNumber][1] + " " + Localization.GetText("119");
        SaveData.CPUBattleSelectPoins = pointsSetNumber;
    }
    /// <summary>
    /// Up Downメソッド
    /// </summary>
    /// <param name="changeNumber">変更する数</param>
    /// <param name="maxNumber">変更する数の最大値</param>
    /// <param name="up">上でtrue</param>
    /// <returns>計算し終えた数</returns>
    int UpDownSet(int changeNumber, int maxNumber, bool up)
    {
        // The value is cyclic. With maxNumber 7, going up from 7 gives 0 and going down from 0
        // gives 7. Any other value just moves by one.
        int tmp = changeNumber;
        if (up)
        {
            tmp += 1;
        }
        else
        {
            tmp -= 1;
        }
        if (tmp < 0)
        {
            tmp = maxNumber;
        }
        else if (tmp > maxNumber)
        {
            tmp = 0;
        }

        return tmp;
    }

    /// <summary>
    /// ラケット選択ボタン
    /// </summary>
    public void RacketSelectButton()
    {
        // Records this scene as the return target before leaving for racket selection.
        RacketSelectManager.BackSceneSet(SceneName.LevelSelect);
        SceneChange.FadeCanvasGroup(SceneName.RacketSelect.ToString());
    }
    /// <summary>
    /// タイトルボタン
    /// </summary>
    public void TitleButton()
    {
        SceneChange.FadeCanvasGroup(SceneName.Title.ToString());
    }
    #region Dialog
    /// <summary>
    /// チュートリアルダイアログを表示
    /// </summary>
    public void TutorialDialogOn()
    {
        DialogActive(true, tutorialDialog);
    }
    /// <summary>
    /// チュートリアルダイアログを非表示
    /// </summary>
    public void TutorialDialogOff()
    {
        DialogActive(false, tutorialDialog);
    }
    void DialogActive(bool on, GameObject dialogObje)
    {
        // Showing and hiding the dialog is delegated to OldMainManager.
        OldMainManager.DialogActive(on, dialogObje);
    }
    #endregion Dialog

    #region DebugMethod
    /// <summary>
    /// デバック用データリセットボタン
    /// </summary>
    public void ClearReset()
    {
        // Clear records are 1-based by level, so levels 1 to EnemyMsts.Length are zeroed, followed
        // by all three medal counters.
        for (int i = 0; i < MstData.EnemyMsts.Length; i++)
        {
            SaveData.LevelSelectClearRecord(i + 1, 0);
        }

      
        for (int i = 0; i < 3; i++)
        {
            SaveData.MedalCountSaveRecord(i, 0);
        }

        // The page is recounted and redrawn so that locks and medal icons match the zeroed data.
        MedalCountCheck();
        EnemySelectButtonChange();
    }

    /// <summary>
    /// 所持メダルでページのメダルを取得状態にする
    /// 解放したページしか取得しない
    /// </summary>
    public void PageMedalOpen(bool difficultyCheck)
    {
        //描画しているページが解放されていなかったら
        if (openTagNumber < tagNumber)
        {
            return;
        }

        //ページの始めと終わりを確認
        // The page covers 0-based levels tagNumber*25 to +24.
        int levelStart = tagNumber * 25;
        // Exclusive end bound for the loop below; save records use i+1 because they are 1-based.
        int levelEnd = (tagNumber + 1) * 25;

        int maxMedal = 3;

        if (difficultyCheck)
        {
            // When the difficulty limit is applied, Easy grants 1 medal, Normal 2 and Hard 3.
            maxMedal = difficulty + 1;
        }

        for (int i = levelStart; i < levelEnd; i++)
        {
            //ページのレベル全てのメダル数確認
            int medalCount = SaveData.LevelSelectClearLoad(i + 1);

            //もしページのメダル数がコンプリート数より少なかったら
            if (medalCount < maxMedal)
            {
                // Levels only gain medals here: a level already at or above maxMedal is left
                // alone.
                ClearSaveUpdate(i + 1, medalCount, maxMedal);
            }
        }
        MedalCountCheck();
        EnemySelectButtonChange();
    }

    /// <summary>
    /// 選択レベルのメダル取得
    /// 解放したページしか取得しない
    /// </summary>
    public void SelectMedalOpen(bool difficultyCheck)
    {
        //描画しているページが解放されていなかったら
        if (openTagNumber < tagNumber)
        {
            // Uses the current page, not the page of enemyNumber, for the lock test.
            return;
        }

        //3のままか選択している難易度でメダル数最大値設定
        int maxMedal = 3;

        if (difficultyCheck)
        {
            maxMedal = difficulty + 1;
        }

        //現在選択しているレベルのメダル数確認
        int medalCount = SaveData.LevelSelectClearLoad(enemyNumber + 1);

        //もしメダル数がコンプリート数より少なかったら
        if (medalCount < maxMedal)
        {
            // enemyNumber is 0-based, so the save key is one higher.
            ClearSaveUpdate(enemyNumber + 1, medalCount, maxMedal);
        }

        MedalCountCheck();
        EnemySelectButtonChange();
    }

    /// <summary>
    /// Example: going from 1 to 3 medals sets the level record to 3 and adds one to counters 1 and
    /// 2. This keeps the meaning of the counters that MedalCountCheck sums.
    /// </summary>
    void ClearSaveUpdate(int level, int oldMedal, int setMedal)
    {
        //レベルのメダロット記録更新
        SaveData.LevelSelectClearRecord(level, setMedal);
        //総メダル記録更新
        for (int j = oldMedal; j < setMedal; j++)
        {
            SaveData.MedalCountSaveRecord(j, SaveData.MedalCountSaveLoad(j) + 1);
        }
    }
    #endregion
}
