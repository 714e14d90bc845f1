/*
 * Checks the level select screen: each test seeds SaveData, loads the manager, runs one 1/60 s
 * frame with wait 0.02, then presses its buttons and reads labels, node scales and saved values
 * back as text. Pages hold 25 levels, from 1～25 to 176～200.
 */
using Xunit;

/// <summary>Level select screen.</summary>
public class LevelSelectTests : Play
{
    [Fact]
    public void OpeningShowsLastBattlePageAndSavedSettings()
    {
        // The tutorial dialog is hidden after load has sent Awake and OnEnable but before the
        // frame sends Start, and is still expected shown afterwards with FirstFreeBattle at 1.
        Do(@"SaveData.LastCPUBattleEnemy 57
            SaveData.MedalCountSaveRecord 0 10
            SaveData.MedalCountSaveRecord 1 5
            SaveData.MedalCountSaveRecord 2 1
            SaveData.LevelSelectClearRecord 58 2
            SaveData.CPUBattleSelectDifficulty 2
            SaveData.CPUBattleSelectPoins 7
            load LevelSelectManager
            LevelSelectManager[0].tutorialDialog.SetActive false
            wait 0.02");
        Assert.Equal("51～75", Do("LevelSelectManager[0].levelText.text"));
        // Medal counts of 10, 5 and 1 are expected to show as 16, and difficulty 2 with points 7
        // as Hard and 11 ポイント 3 セット.
        Assert.Equal("16", Do("LevelSelectManager[0].medalCountText.text"));
        Assert.Equal("Hard", Do("LevelSelectManager[0].difficultyText.text"));
        Assert.Equal("11 ポイント 3 セット", Do("LevelSelectManager[0].pointSetText.text"));
        // LevelSelectNode[0] is the original; the 25 copies follow.
        Assert.Equal("58", Do("LevelSelectNode[8].levelText.text"));
        // On the page 51～75 node 8 shows 58 and alone is scaled to 1.2; its clear record of 2
        // shows the second medal but not the third, and no lock.
        Assert.Equal("(1.20, 1.20, 1.00)", Do("LevelSelectNode[8].transform.localScale"));
        Assert.Equal("(1.00, 1.00, 1.00)", Do("LevelSelectNode[9].transform.localScale"));
        Assert.Equal("True False", Do("LevelSelectNode[8].medals[1].activeSelf") + " " + Do("LevelSelectNode[8].medals[2].activeSelf"));
        Assert.Equal("False", Do("LevelSelectNode[8].lockImage.gameObject.activeSelf"));
        Assert.Equal("True 1", Do("LevelSelectManager[0].tutorialDialog.activeSelf") + " " + Do("SaveData.FirstFreeBattle"));
        Assert.Equal("False", Do("LevelSelectManager[0].TutorialDialogOff\nLevelSelectManager[0].tutorialDialog.activeSelf"));
        Assert.Equal("False", Do("LevelSelectManager[0].DebugUIs.activeSelf"));
        Assert.Equal("BGM_Title 1", Do("SoundManager.NowBgm") + " " + Do("SoundManager.Volume.Bgm"));
        // The racket select button is expected to load RacketSelect with LevelSelect as its back
        // scene.
        Assert.Equal("RacketSelect LevelSelect", Do("LevelSelectManager[0].RacketSelectButton\nSceneManager.GetActiveScene.name") + " " + Do("RacketSelectManager.backScene"));
        // Frame clears pressed keys at its end, so Escape lasts a single frame, which the one
        // frame of wait 0.02 must see.
        Assert.Equal("Title", Do("Input.PressKey Escape\nwait 0.02\nSceneManager.GetActiveScene.name"));
    }

    [Fact]
    public void PagingWrapsAndLocksUntilMedalsReachTheCount()
    {
        // With no medals saved, one step down from the first page wraps to the last, and one step
        // up from there back to the first.
        Do("load LevelSelectManager\nwait 0.02\nLevelSelectManager[0].EnemyTagNumberUpDown false");
        Assert.Equal("176～200", Do("LevelSelectManager[0].levelText.text"));
        Assert.Equal("1～25", Do("LevelSelectManager[0].EnemyTagNumberUpDown true\nLevelSelectManager[0].levelText.text"));
        Do("SaveData.MedalCountSaveRecord 0 50");
        for (int i = 0; i < 3; i++) Do("LevelSelectManager[0].EnemyTagNumberUpDown true");
        Assert.Equal("False", Do("LevelSelectManager[0].lockParent.activeSelf")); // page 3 is always open
        // From 1～25 three steps up reach 76～100, and a fourth reaches 101～125, which is expected
        // locked with 50 medals: it needs 60, so 60 − 50 = 10 remain.
        Do("LevelSelectManager[0].MedalCountCheck\nLevelSelectManager[0].EnemyTagNumberUpDown true");
        Assert.Equal("True", Do("LevelSelectManager[0].lockParent.activeSelf"));
        Assert.Equal("True", Do("LevelSelectNode[1].lockImage.gameObject.activeSelf"));
        Assert.Equal("60枚", Do("LevelSelectManager[0].openMedalCountText.text"));
        Assert.Equal("10枚", Do("LevelSelectManager[0].remainingCountText.text"));
        // MedalCountCheck is run after each change to the saved count; with 60, paging away and
        // back is expected to open the page.
        Do("SaveData.MedalCountSaveRecord 0 60\nLevelSelectManager[0].MedalCountCheck\nLevelSelectManager[0].EnemyTagNumberUpDown false\nLevelSelectManager[0].EnemyTagNumberUpDown true");
        Assert.Equal("False", Do("LevelSelectManager[0].lockParent.activeSelf"));
    }

    [Fact]
    public void PickedLevelIsStartedAndReopened()
    {
        // Picking node 3 and then node 6 moves the 1.2 highlight to node 6.
        Do(@"load LevelSelectManager
            wait 0.02
            LevelSelectManager[0].EnemyTagNumberUpDown true
            LevelSelectNode[3].EnemySet
            LevelSelectNode[6].EnemySet");
        Assert.Equal("(1.00, 1.00, 1.00)", Do("LevelSelectNode[3].transform.localScale"));
        Assert.Equal("(1.20, 1.20, 1.00)", Do("LevelSelectNode[6].transform.localScale"));
        for (int i = 0; i < 5; i++) Do("LevelSelectManager[0].PointSetUpDown true");
        // Five steps up on points from the default are expected to give 5 points and 3 sets; the
        // start records enemy 30 and one free battle, and loads Game.
        Do("LevelSelectManager[0].BattleStart");
        Assert.Equal("30 True True", Do("EnemyRacket.setNumber") + " " + Do("EnemyRacket.aiNumberSet") + " " + Do("GameControllerBase.LevelSelectGame"));
        Assert.Equal("5 3 1", Do("PlayGameController.WinSetPoint") + " " + Do("PlayGameController.SetCount") + " " + Do("SaveData.FreeBattleCountRecord"));
        Assert.Equal("Game", Do("SceneManager.GetActiveScene.name"));
        // The first manager still exists, so the one from this load is LevelSelectManager[1],
        // expected back on 26～50 with enemy 30.
        Do("load LevelSelectManager\nwait 0.02");
        Assert.Equal("26～50", Do("LevelSelectManager[1].levelText.text"));
        Assert.Equal("30", Do("LevelSelectManager[1].GetEnemyNumber"));
    }

    [Fact]
    public void DifficultyAndPointsWrapAndAreSaved()
    {
        // From empty PlayerPrefs one step down wraps each setting to its last, difficulty 2 and
        // points 7, and saves both.
        Do("load LevelSelectManager\nwait 0.02\nLevelSelectManager[0].DifficultyUpDown false\nLevelSelectManager[0].PointSetUpDown false");
        Assert.Equal("Hard 2", Do("LevelSelectManager[0].difficultyText.text") + " " + Do("SaveData.CPUBattleSelectDifficulty"));
        Assert.Equal("11 ポイント 3 セット 7", Do("LevelSelectManager[0].pointSetText.text") + " " + Do("SaveData.CPUBattleSelectPoins"));
        Do("load LevelSelectManager\nwait 0.02");
        Assert.Equal("Hard", Do("LevelSelectManager[1].difficultyText.text"));
        // Reloading reads Hard back, and one step up from each last setting wraps to the first,
        // Easy and 3 ポイント 1 セット.
        Assert.Equal("Easy", Do("LevelSelectManager[1].DifficultyUpDown true\nLevelSelectManager[1].difficultyText.text"));
        Assert.Equal("3 ポイント 1 セット", Do("LevelSelectManager[1].PointSetUpDown true\nLevelSelectManager[1].pointSetText.text"));
    }

    [Fact]
    public void DebugMedalButtonsGiveMedalsOnOpenPagesOnly()
    {
        Do("GameControllerBase.IsDebug true\nSaveData.CPUBattleSelectDifficulty 1\nload LevelSelectManager\nwait 0.02");
        Assert.Equal("True", Do("LevelSelectManager[0].DebugUIs.activeSelf"));
        // Difficulty 1 is expected to give level 1 a clear record of 2 and one medal in each of
        // records 0 and 1, a total of 1 + 1 + 0 = 2.
        Do("LevelSelectManager[0].SelectMedalOpen true");
        Assert.Equal("2 1 1 0 2", Do("SaveData.LevelSelectClearLoad 1") + " " + Do("SaveData.MedalCountSaveLoad 0") + " " + Do("SaveData.MedalCountSaveLoad 1") + " " + Do("SaveData.MedalCountSaveLoad 2") + " " + Do("LevelSelectManager[0].medalCountText.text"));
        // Opening the whole first page brings the total to 75 and shows the third medal on its
        // last node.
        Do("LevelSelectManager[0].PageMedalOpen false");
        Assert.Equal("75 True", Do("LevelSelectManager[0].medalCountText.text") + " " + Do("LevelSelectNode[25].medals[2].activeSelf"));
        // Paging down wraps to 176～200, where opening medals is expected to change neither level
        // 200 nor the total.
        Do("LevelSelectManager[0].EnemyTagNumberUpDown false\nLevelSelectManager[0].PageMedalOpen false");
        Assert.Equal("0 75", Do("SaveData.LevelSelectClearLoad 200") + " " + Do("LevelSelectManager[0].medalCountText.text"));
        Do("LevelSelectManager[0].ClearReset");
        Assert.Equal("0 0 0", Do("SaveData.LevelSelectClearLoad 1") + " " + Do("SaveData.MedalCountSaveLoad 0") + " " + Do("LevelSelectManager[0].medalCountText.text"));
    }
}
