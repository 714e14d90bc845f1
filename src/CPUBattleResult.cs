/*
 * Shows the result of a match against the computer. It labels the level, and when the player wins,
 * a coroutine compares the saved clear count for that level with the chosen difficulty. The
 * coroutine records any higher clear, adds to per-tier medal counters and plays a timed medal
 * dialog while the buttons are hidden. On enable, the total medal count decides whether the
 * next-level button stays, and a rewarded video grants coins.
 */
using System.Collections;
using UnityEngine;
using Tapjoy;
using UnityEngine.UI;
using System.Collections.Generic;

public class CPUBattleResult : Result
{
    [SerializeField] GameObject medalGetDialog, medalDialogParent;
    [SerializeField] GameObject[] medalImages;
    [SerializeField] GameObject touchArea;
    [SerializeField] GameObject buttonsParent;
    private void OnEnable()
    {
        MaxLevelCheck();
    }
    public override void ResultStart(bool winIsPlayer, int setCount)
    {
        base.ResultStart(winIsPlayer, setCount);

        //매달 체크
        int level = EnemyRacket.setNumber + 1;
        label.text = "CPU    LV." + level;
        if (winIsPlayer) StartCoroutine(MedalCheck(level));
    }
    IEnumerator MedalCheck(int level)
    {
        int clearCheck = SaveData.LevelSelectClearLoad(level);
        int difficulty = LevelSelectManager.GetDifficulty;

        // clearCheck counts medals already held, and difficulty 0 to 2 earns difficulty + 1
        // medals, so the routine ends when all three are held or this difficulty earns nothing
        // new.
        if (clearCheck >= 3 || difficulty < clearCheck) yield break;
        buttonsParent.SetActive(false);

        int getMedal;
        //클리어한 상태보다 높은 난이도 클리어면 메달 획득
        if (difficulty >= 2 && clearCheck <= 2)
        {
            SaveData.LevelSelectClearRecord(level, 3);
            getMedal = 3;
        }
        else if (difficulty >= 1 && clearCheck <= 1)
        {
            SaveData.LevelSelectClearRecord(level, 2);
            getMedal = 2;
        }
        else if (difficulty >= 0 && clearCheck <= 0)
        {
            SaveData.LevelSelectClearRecord(level, 1);
            getMedal = 1;
        }
        else getMedal = 0;
        //메달 데이터 저장
        for (int i = 0; i < getMedal; i++)
        {
            // Only tiers at or above the stored count are new: clearCheck 1 with difficulty 2
            // gives getMedal 3 and increments counters 1 and 2 only.
            if (i >= clearCheck)
                SaveData.MedalCountSaveRecord(i, SaveData.MedalCountSaveLoad(i) + 1);
        }

        medalGetDialog.SetActive(true);
        // The dialog shows for four seconds before the medals appear, then the touch area after
        // one more second, then everything closes after four more.
        yield return new WaitForSeconds(4f);
        if (getMedal > 0)
        {
            medalDialogParent.SetActive(true);
            for (int i = 0; i < medalImages.Length; i++)
            {
                if (getMedal > i && i >= clearCheck)
                    medalImages[i].SetActive(true);
                else medalImages[i].SetActive(false);
            }
        }
        // Flushes PlayerPrefs to disk once the medal writes are done.
        PlayerPrefs.Save();
        yield return new WaitForSeconds(1f);
        touchArea.SetActive(true);
        yield return new WaitForSeconds(4f);
        medalGetDialog.SetActive(false);
        buttonsParent.SetActive(true);
    }
    void MaxLevelCheck()
    {
        bool nextLevelOpen = false;
        int nowLevel = EnemyRacket.setNumber;
        int medalCount = 0;
        for (int i = 0; i < 3; i++)
            medalCount += SaveData.MedalCountSaveLoad(i);
        int[] locks = MstData.LevelLock;
        // The base cap is 99 plus 25 for each lock threshold the medal total meets, so two met
        // thresholds give a cap of 149.
        int level = 99;
        for (int i = 0; i < locks.Length; i++)
            if (locks[i] <= medalCount)
                level += 25;

        if (nowLevel < level) nextLevelOpen = true;
        // Outside stage mode, the last enemy entry also hides the button even if the cap allows
        // more.
        if (!nextLevelOpen || (!GameControllerBase.StageGame && nowLevel == MstData.EnemyMsts.Length - 1))
            winNextLevelButton.SetActive(false);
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
