/*
 * Labels the world-tour result screen with the opponent's rank and name from the enemy AI's master
 * data, using the English fields when the current language is English. Like the stage result, it
 * hides the next-level button at the end of progression, and its rewarded ad grants five coins.
 */
using UnityEngine;

public class WorldTourResult : Result
{
    [SerializeField]
    private EnemyAI enemyAi;

    private void OnEnable()
    {
        MaxLevelCheck();
    }

    public override void ResultStart(bool winIsPlayer, int setCount)
    {
        base.ResultStart(winIsPlayer, setCount);

        string enemyName = enemyAi.enemyMst.nameJPN;

        bool english = false;

        if (Language.NowLanguage == Language.LANGUAGE.English)
        { english = true; }

        if (english) { enemyName = enemyAi.enemyMst.nameENG; }

        // Gimmick games get a blank label, so neither the rank nor the name is shown.
        if (!PlayGameController.GimmickGame)
        {
            string rankName = enemyAi.enemyMst.rank;

            if (english)
            {
                rankName = enemyAi.enemyMst.rankEng;
            }

            label.text = rankName + " " + enemyName;
        }
        else
        {
            label.text = string.Empty;
        }
    }

    private void MaxLevelCheck()
    {
        // A last enemy set, or a stage number at or past the stage count, means there is nothing
        // to advance to.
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
        AdReward.Instance.RewardStart(GetReward, SoundMuteSet,VideoCloseAction);
    }

    protected override void GetReward()
    {
        SaveData.CoinCount += 5;

        videoEndDialog.SetActive(true);

        base.GetReward();
    }
}
