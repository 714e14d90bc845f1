/*
 * Shows the win or loss panel and writes each set's score on that panel, coloured by who took the
 * set. It also saves PlayerPrefs for rewards, and mutes BGM during a video, restoring the saved
 * volume afterwards.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// リザルト画面の基底
/// </summary>
public class Result : MonoBehaviour
{
    [SerializeField] protected Text label = null; //対戦相手表示
    [SerializeField] protected GameObject winNextLevelButton = null; //次のレベルボタン
    [SerializeField] protected GameObject videoEndDialog = null; //動画視聴完了ダイアログ
    [SerializeField] private GameObject winPanel = null; //勝利パネル
    [SerializeField] private GameObject losPanel = null; //敗北パネル
    [SerializeField] private Text[] winSetMarks = null; //勝利パネルのセット得点
    [SerializeField] private Text[] losSetMarks = null; //敗北パネルのセット得点
    /// <summary>
    /// Filled by SoundMuteSet so VideoCloseAction can restore it.
    /// </summary>
    private float bgmVolume = 1.0f; //動画再生前のBGM音量

    /// <summary>勝敗でパネルを表示</summary>
    public virtual void ResultStart(bool winIsPlayer, int setCount)
    {
        winPanel.SetActive(winIsPlayer);
        losPanel.SetActive(!winIsPlayer);
    }

    public virtual void WinResultAction(List<int> playerPointList, List<int> enemyPointList, Color winColor, Color losColor)
    {
        SetMarkWrite(winSetMarks, playerPointList, enemyPointList, winColor, losColor);
    }

    public virtual void LosResultAction(List<int> playerPointList, List<int> enemyPointList, Color winColor, Color losColor)
    {
        SetMarkWrite(losSetMarks, playerPointList, enemyPointList, winColor, losColor);
    }

    /// <summary>セットごとの得点を、取った側の色で書く</summary>
    void SetMarkWrite(Text[] marks, List<int> playerPointList, List<int> enemyPointList, Color winColor, Color losColor)
    {
        // Stops at the shorter of the player's scores and the marks; the enemy list needs at least
        // as many entries as the player's.
        for (int i = 0; i < playerPointList.Count && i < marks.Length; i++)
        {
            // A set won 11 to 7 shows "11-7".
            marks[i].text = playerPointList[i] + "-" + enemyPointList[i];
            // A tie takes losColor.
            marks[i].color = playerPointList[i] > enemyPointList[i] ? winColor : losColor;
        }
    }

    /// <summary>報酬の記録を保存</summary>
    protected virtual void GetReward()
    {
        PlayerPrefs.Save();
    }

    /// <summary>動画再生中はBGMを消す</summary>
    public void SoundMuteSet()
    {
        // Saves the current volume first, since muting overwrites it.
        bgmVolume = SoundManager.Volume.Bgm;
        SoundManager.Volume.Bgm = 0;
    }

    /// <summary>動画を閉じたらBGMを戻す</summary>
    public void VideoCloseAction()
    {
        SoundManager.Volume.Bgm = bgmVolume;
    }
}
