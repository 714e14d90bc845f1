/*
 * Fills in the stage-mode result screen: when enabled it hides the next-level button if no further
 * level exists, and on Start it shows either the score panels or the training panels. ResultStart
 * labels the stage number, ScoreWrite fills the win or lose score text, and a rewarded ad adds
 * five coins.
 */
using UnityEngine;
using UnityEngine.UI;

public class StageResult : Result
{
    [SerializeField]
    private GameObject score;

    [SerializeField]
    private GameObject losScore;

    [SerializeField]
    private GameObject trainingScore;

    [SerializeField]
    private GameObject losTrainingScore;

    [SerializeField]
    private Text scoreText;

    [SerializeField]
    private Text losScoreText;

    [SerializeField]
    private Sprite[] trainingSprites;

    [SerializeField]
    private Image trainingImage;

    [SerializeField]
    private Image losTrainingImage;

    private Text activeText;

    private void OnEnable()
    {
        MaxLevelCheck();
    }

    // 開始時実行
    private new void Start()
    {
        if (!StageMst.TrainingStageCheck)
        {
            score.SetActive(true);

            losScore.SetActive(true);

            trainingScore.SetActive(false);

            losTrainingScore.SetActive(false);
        }
        else
        {
            score.SetActive(false);

            losScore.SetActive(false);

            trainingScore.SetActive(true);

            losTrainingScore.SetActive(true);

            // The menu enum's integer value indexes trainingSprites, so every menu value needs a
            // sprite at that position.
            trainingImage.sprite =
            trainingSprites[(int)TrainingSelectManager.menu];

            losTrainingImage.sprite =
            trainingSprites[(int)TrainingSelectManager.menu];
        }
    }

    public override void ResultStart(bool winIsPlayer,int setCount)
    {
        base.ResultStart(winIsPlayer, setCount);

        label.text = "Stage " + StageMst.StageNumCheck;
    }

    public void ScoreWrite(bool winIsPlayer, string score)
    {
        if (winIsPlayer)
        {
            activeText = scoreText;
        }
        else
        {
            activeText = losScoreText;
        }

        activeText.text = score;
    }

    private void MaxLevelCheck()
    {
        // There is no next level in two cases: outside stage games, the set number is the last
        // EnemyMsts index (9 when there are 10); in stage games, the stage number has reached the
        // stage count.
        if ((!GameControllerBase.StageGame
        && EnemyRacket.setNumber == MstData.EnemyMsts.Length - 1) ||

        (GameControllerBase.StageGame
        && StageMst.StageNumCheck >= StageSelectManager.stageMsts.Length))
        {
            winNextLevelButton.SetActive(false);
        }
    }

    public void VideoCheck()
    {
        AdReward.Instance.RewardStart(GetReward, SoundMuteSet, VideoCloseAction);
    }

    protected override void GetReward()
    {
        SaveData.CoinCount += 5;

        videoEndDialog.SetActive(true);

        base.GetReward();
    }
}
