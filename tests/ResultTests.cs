/*
 * Sets up save data and a result screen through script commands, starts the result, then checks
 * labels, panels, buttons and saved records. The CPU battle tests go from a win above the record,
 * through the medal dialog and its timed end, to a win that leaves the save as it was. The stage,
 * world tour and offline tests check which panels show for each mode, language and player side,
 * and the reward video flow that mutes sound, pays coins and restores the volume.
 */
using Xunit;

/// <summary>Result screens.</summary>
public class ResultTests : Play
{
    [Fact]
    public void CpuWinAboveRecordEarnsTheNewMedals()
    {
        // Enemy number 99 is shown as level 100. Level 100 starts with a clear record of 1 and
        // only medal 0 earned.
        Do(@"EnemyRacket.setNumber 99
            SaveData.CPUBattleSelectDifficulty 2
            SaveData.LevelSelectClearRecord 100 1
            SaveData.MedalCountSaveRecord 0 1
            load LevelSelectManager
            wait 0.02
            load CPUBattleResult
            CPUBattleResult[0].medalGetDialog.SetActive false
            CPUBattleResult[0].WinResultAction 11,5,11 3,11,9 red blue
            CPUBattleResult[0].ResultStart true 3");
        Assert.Equal("False", Do("CPUBattleResult[0].winNextLevelButton.activeSelf")); // level 101 is on a locked page
        Assert.Equal("CPU    LV.100 True False", Do("CPUBattleResult[0].label.text") + " " + Do("CPUBattleResult[0].winPanel.activeSelf") + " " + Do("CPUBattleResult[0].losPanel.activeSelf"));
        // The second set, 5 against 11, is written as "5-11" in the second colour, blue.
        Assert.Equal("5-11 RGBA(0, 0, 1, 1)", Do("CPUBattleResult[0].winSetMarks[1].text") + " " + Do("CPUBattleResult[0].winSetMarks[1].color"));
        // Winning with 3 raises level 100's record from 1 to 3. Medals 1 and 2 are now earned, and
        // medal 0 stays at 1.
        Assert.Equal("3 1 1 1", Do("SaveData.LevelSelectClearLoad 100") + " " + Do("SaveData.MedalCountSaveLoad 0") + " " + Do("SaveData.MedalCountSaveLoad 1") + " " + Do("SaveData.MedalCountSaveLoad 2"));
        // While the medal dialog is open, the result buttons stay hidden.
        Assert.Equal("False True", Do("CPUBattleResult[0].buttonsParent.activeSelf") + " " + Do("CPUBattleResult[0].medalGetDialog.activeSelf"));
        Do("wait 4.05");
        // After about 4 seconds only the newly earned medals, 1 and 2, are shown; medal 0 was
        // already held.
        Assert.Equal("False True True", Do("CPUBattleResult[0].medalImages[0].activeSelf") + " " + Do("CPUBattleResult[0].medalImages[1].activeSelf") + " " + Do("CPUBattleResult[0].medalImages[2].activeSelf"));
        // The raised record is written to the prefs file as a tab-separated key and value.
        Assert.Contains("LevelSelectClear100\t3", System.IO.File.ReadAllText("PlayerPrefs.txt"));
        Do("wait 5");
        // About 5 seconds later the dialog closes and the buttons come back.
        Assert.Equal("True False", Do("CPUBattleResult[0].buttonsParent.activeSelf") + " " + Do("CPUBattleResult[0].medalGetDialog.activeSelf"));
    }

    [Fact]
    public void CpuWinBelowRecordChangesNothing()
    {
        Do("EnemyRacket.setNumber 4\nSaveData.LevelSelectClearRecord 5 2\nload LevelSelectManager\nwait 0.02\nload CPUBattleResult\nCPUBattleResult[0].medalGetDialog.SetActive false\nCPUBattleResult[0].ResultStart true 3\nwait 0.1");
        // Level 5's record stays 2 and medal 2 stays 0. With no dialog, the buttons and the
        // next-level button show at once.
        Assert.Equal("2 0 True False True", Do("SaveData.LevelSelectClearLoad 5") + " " + Do("SaveData.MedalCountSaveLoad 2") + " " + Do("CPUBattleResult[0].buttonsParent.activeSelf") + " " + Do("CPUBattleResult[0].medalGetDialog.activeSelf") + " " + Do("CPUBattleResult[0].winNextLevelButton.activeSelf"));
        Do("CPUBattleResult[0].ResultStart false 3");
        Assert.Equal("False True", Do("CPUBattleResult[0].winPanel.activeSelf") + " " + Do("CPUBattleResult[0].losPanel.activeSelf"));
    }

    [Fact]
    public void StageResultShowsScoreOrTrainingPanels()
    {
        Do("StageMst.TrainingStageCheck false\nStageMst.StageNumCheck 20\nGameControllerBase.StageGame true\nload StageResult\nwait 0.02");
        // A stage that isn't training shows the score panel and hides the training panel and the
        // next-level button.
        Assert.Equal("True False False", Do("StageResult[0].score.activeSelf") + " " + Do("StageResult[0].trainingScore.activeSelf") + " " + Do("StageResult[0].winNextLevelButton.activeSelf"));
        Do("StageResult[0].ResultStart true 1\nStageResult[0].ScoreWrite false 1200");
        // On a loss the score 1200 goes to the loss text and the win score text stays empty.
        Assert.Equal("Stage 20 1200 ", Do("StageResult[0].label.text") + " " + Do("StageResult[0].losScoreText.text") + " " + Do("StageResult[0].scoreText.text"));
        Do("StageMst.TrainingStageCheck true\nStageMst.StageNumCheck 3\nTrainingSelectManager.menu Smash\nload StageResult\nwait 0.02");
        // Training stage 3 with the Smash menu shows the training panel with its own sprite, and
        // the next-level button.
        Assert.Equal("False True trainingSprites2 True", Do("StageResult[1].score.activeSelf") + " " + Do("StageResult[1].trainingScore.activeSelf") + " " + Do("StageResult[1].losTrainingImage.sprite.name") + " " + Do("StageResult[1].winNextLevelButton.activeSelf"));
    }

    [Fact]
    public void WorldTourResultNamesTheEnemyInTheLanguage()
    {
        Do("EnemyRacket.setNumber 199\nload WorldTourResult\nWorldTourResult[0].ResultStart true 3");
        // Enemy 199 is named player 200 in the current language, with the next-level button
        // hidden.
        Assert.Equal("伝説 選手200 False", Do("WorldTourResult[0].label.text") + " " + Do("WorldTourResult[0].winNextLevelButton.activeSelf"));
        Assert.Equal("Legend Player200", Do("Language.NowLanguage English\nWorldTourResult[0].ResultStart false 3\nWorldTourResult[0].label.text"));
        // A gimmick game leaves the label empty.
        Assert.Equal("", Do("PlayGameController.GimmickGame true\nWorldTourResult[0].ResultStart true 3\nWorldTourResult[0].label.text"));
    }

    [Fact]
    public void RewardVideoMutesGivesCoinsAndRestoresSound()
    {
        Do("load WorldTourResult\nSaveData.CoinCount 3\nSoundManager.Volume.Bgm 0.5\nWorldTourResult[0].SoundMuteSet");
        Assert.Equal("0", Do("SoundManager.Volume.Bgm"));
        Do("WorldTourResult[0].VideoCloseAction\nWorldTourResult[0].VideoCheck");
        // Closing the video adds 5 coins, 3 to 8, shows the end dialog and restores the BGM volume
        // of 0.5 that muting cleared.
        Assert.Equal("8 True 0.5", Do("SaveData.CoinCount") + " " + Do("WorldTourResult[0].videoEndDialog.activeSelf") + " " + Do("SoundManager.Volume.Bgm"));
    }

    [Fact]
    public void OffLineResultTurnsForPlayerTwoAndMarksUnplayedSets()
    {
        Do("load OffLineBattleResult\nwait 1");
        // Until a result is started, button bt stays hidden.
        Assert.Equal("False", Do("OffLineBattleResult[0].bt.activeSelf"));
        Do(@"OffLineBattleResult[0].winHyphen[0].SetActive false
            OffLineBattleResult[0].winHyphen[1].SetActive false
            OffLineBattleResult[0].LosResultAction 11,4 9,11 red blue
            OffLineBattleResult[0].ResultStart false 2
            wait 1");
        Assert.Equal("True True", Do("OffLineBattleResult[0].bt.activeSelf") + " " + Do("OffLineBattleResult[0].resultDialog.activeSelf"));
        // A result for player 2 turns the whole panel 180 degrees.
        Assert.Equal("(0.00, 0.00, 180.00)", Do("OffLineBattleResult[0].rotationParent.transform.eulerAngles"));
        // After the loss over two sets with count 2, hyphen 0 is shown again and hyphen 1 stays
        // hidden.
        Assert.Equal("True False", Do("OffLineBattleResult[0].winHyphen[0].activeSelf") + " " + Do("OffLineBattleResult[0].winHyphen[1].activeSelf"));
        Assert.Equal("4-11 RGBA(0, 0, 1, 1) 4-11", Do("OffLineBattleResult[0].winSetMarks[1].text") + " " + Do("OffLineBattleResult[0].winSetMarks[1].color") + " " + Do("OffLineBattleResult[0].losSetMarks[1].text"));
        Assert.Equal("True", Do("OffLineBattleResult[0].ResultStart true 1\nOffLineBattleResult[0].winHyphen[1].activeSelf"));
    }
}
