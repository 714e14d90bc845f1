/*
 * Drives lives, the loading cushion, the grip sliders and the racket-get dialog, advancing game
 * time only with wait at 60 frames a second. ServerSave.LifeRecoveryTime is not among the statics
 * the Play constructor resets, so the test that changes it sets it back.
 */
using Xunit;

/// <summary>Lives, loading cushion, grip settings and the racket-get dialog.</summary>
public class LifeAndDialogTests : Play
{
    [Fact]
    public void LivesAreSpentRefusedAndRecoveredFrameByFrame()
    {
        Do("ServerSave.LifeRecoveryTime 2\nload LifeManager\nwait 0.02");
        Assert.Equal("", Do("LifeManager.RecoveryTimeCheck"));
        // With a 2 s period, 5 − 4 = 1 life is left, and a second spend of 2 is refused with no
        // change.
        Assert.Equal("True 1 2", Do("LifeManager.UseLife 4") + " " + Do("SaveData.LifeCount") + " " + Do("SaveData.LifeCounter"));
        Assert.Equal("False 1", Do("LifeManager.UseLife 2") + " " + Do("SaveData.LifeCount"));
        Assert.Equal("00:03", Do("LifeManager.RecoveryTimeCheck"));
        // 2.05 s is 123 frames, enough for one 2 s period to add a life.
        Assert.Equal("2", Do("wait 2.05\nSaveData.LifeCount"));
        Assert.Equal("5 0", Do("LifeManager.LifeAdd 3\nSaveData.LifeCount") + " " + Do("SaveData.LifeCounter"));
        Do("ServerSave.LifeRecoveryTime 300");
    }

    [Fact]
    public void TimeAwayCreditsWholePeriodsAndCarriesTheRest()
    {
        // The expected values fit a 300 s period: 650 s away credits two lives, 1 + 2 = 3, moves
        // LifeMoveTime on 600 s and leaves about 250 s to the next.
        System.DateTime away = System.DateTime.Now.AddSeconds(-650);
        Do("SaveData.LifeCount 1\nSaveData.LifeMoveTime " + away.ToString("s"));
        Do("load LifeManager\nwait 0.02");
        Assert.Equal("3", Do("SaveData.LifeCount"));
        Assert.InRange(float.Parse(Do("SaveData.LifeCounter")), 248f, 250.1f);
        // The default ToString drops fractions of a second, as the s form sent to SaveData did.
        Assert.Equal(away.AddSeconds(600).ToString(), Do("SaveData.LifeMoveTime"));
        // The player loop sends no OnApplicationPause, so it is called by name; 900 s would make 3
        // + 3 = 6, and the count is expected to stop at 5.
        Do("SaveData.LifeMoveTime " + System.DateTime.Now.AddSeconds(-900).ToString("s") + "\nLifeManager[0].OnApplicationPause false");
        Assert.Equal("5 0", Do("SaveData.LifeCount") + " " + Do("SaveData.LifeCounter"));
    }

    [Fact]
    public void LoadCushionLoadsItsSceneOneFrameLater()
    {
        // 0.0167 s is one 1/60 s frame, so the scene is expected to change only on the second.
        Do("SceneManager.LoadScene Title\nload LoadCushion\nLoadCushion[0].toScene Game\nwait 0.0167");
        Assert.NotEqual("Game", Do("SceneManager.GetActiveScene.name"));
        Assert.Equal("Game", Do("wait 0.0167\nSceneManager.GetActiveScene.name"));
    }

    [Fact]
    public void GripSlidersMovePreviewAndSaveOnlyOnSave()
    {
        Do("SaveData.RacketGripPosX 0.05\nSaveData.RacketGripPosY 0.145\nload RacketModelPosSet\nwait 0.02");
        Assert.Equal(5, float.Parse(Do("Slider[0].value")), 3);
        Assert.Equal(5, float.Parse(Do("Slider[1].value")), 3);
        // Saved 0.05 and 0.145 both read 5; sliders at 10 and 0 save as 0.1 and 0.09, but only
        // once SaveModelPos runs.
        Do("Slider[0].value 10\nSlider[1].value 0\nRacketModelPosSet[0].RacketGripPosXSet Slider[0]\nRacketModelPosSet[0].RacketGripPosYSet Slider[1]");
        Assert.Equal("(22.50, 0.00, 0.00) 0.05", Do("RacketModelPosSet[0].racketImage.localPosition") + " " + Do("SaveData.RacketGripPosX"));
        Assert.Equal("0.1 0.09", Do("RacketModelPosSet[0].SaveModelPos\nSaveData.RacketGripPosX") + " " + Do("SaveData.RacketGripPosY"));
        Do("RacketModelPosSet[0].SetDefault");
        Assert.Equal("0 0 0 0.09 (0.00, 0.00, 0.00)", Do("Slider[0].value") + " " + Do("Slider[1].value") + " " + Do("RacketModelPosSet[0].posX") + " " + Do("RacketModelPosSet[0].posY") + " " + Do("RacketModelPosSet[0].racketImage.localPosition"));
    }

    [Fact]
    public void RacketGetDialogShowsTheRacketsRarityAndOpensInSteps()
    {
        Do("load RacketOpenDialog\nRacketOpenDialog[0].RacketGetSet true 2");
        Assert.StartsWith("ステージ", Do("RacketOpenDialog[0].getText.text"));
        Assert.Equal("False False True Racket/2", Do("RacketOpenDialog[0].rarityEffects[0].activeSelf") + " " + Do("RacketOpenDialog[0].rarityEffects[1].activeSelf") + " " + Do("RacketOpenDialog[0].rarityEffects[2].activeSelf") + " " + Do("RacketOpenDialog[0].racketImage.sprite.name"));
        // At 3.9 s the frame is hidden behind the touch filter, at 4.1 s it shows, and by 5.1 s
        // the filter is gone.
        Assert.Equal("False True", Do("wait 3.9\nRacketOpenDialog[0].frame.activeSelf") + " " + Do("RacketOpenDialog[0].nonTouchFilter.activeSelf"));
        Assert.Equal("True True", Do("wait 0.2\nRacketOpenDialog[0].frame.activeSelf") + " " + Do("RacketOpenDialog[0].backFrame.activeSelf"));
        Assert.Equal("False", Do("wait 1\nRacketOpenDialog[0].nonTouchFilter.activeSelf"));
        Assert.StartsWith("ランキング", Do("RacketOpenDialog[0].RacketGetSet false 0\nRacketOpenDialog[0].getText.text"));
        Assert.Equal("True False", Do("RacketOpenDialog[0].rarityEffects[0].activeSelf") + " " + Do("RacketOpenDialog[0].rarityEffects[2].activeSelf"));
        Assert.Equal("False", Do("RacketOpenDialog[0].CloseDialog\nRacketOpenDialog[0].gameObject.activeSelf"));
    }
}
