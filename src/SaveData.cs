/*
 * Wraps PlayerPrefs keys as static members. A read gives the stored value or a default, 0 unless
 * another is named. LifeMoveTime defaults to the current time as a string. Writes stay in memory
 * until PlayerPrefs.Save runs, and the key strings must stay unchanged or saved values are lost.
 */
using UnityEngine;

/// <summary>
/// セーブデータ（PlayerPrefs）
/// </summary>
public static class SaveData
{
    /// <summary>レベルのクリアメダル数取得</summary>
    public static int LevelSelectClearLoad(int level) { return PlayerPrefs.GetInt("LevelSelectClear" + level, 0); }
    /// <summary>レベルのクリアメダル数記録</summary>
    public static void LevelSelectClearRecord(int level, int medals) { PlayerPrefs.SetInt("LevelSelectClear" + level, medals); }
    /// <summary>i+1枚以上メダルを取ったレベル数取得</summary>
    public static int MedalCountSaveLoad(int i) { return PlayerPrefs.GetInt("MedalCount" + i, 0); }
    /// <summary>i+1枚以上メダルを取ったレベル数記録</summary>
    public static void MedalCountSaveRecord(int i, int count) { PlayerPrefs.SetInt("MedalCount" + i, count); }

    public static int CoinCount { get { return PlayerPrefs.GetInt("CoinCount"); } set { PlayerPrefs.SetInt("CoinCount", value); } }
    public static int FirstFreeBattle { get { return PlayerPrefs.GetInt("FirstFreeBattle"); } set { PlayerPrefs.SetInt("FirstFreeBattle", value); } }
    public static int FreeBattleCountRecord { get { return PlayerPrefs.GetInt("FreeBattleCount"); } set { PlayerPrefs.SetInt("FreeBattleCount", value); } }
    public static int CPUBattleSelectDifficulty { get { return PlayerPrefs.GetInt("CPUBattleSelectDifficulty"); } set { PlayerPrefs.SetInt("CPUBattleSelectDifficulty", value); } }
    /// <summary>
    /// The key is spelled as it stands.
    /// </summary>
    public static int CPUBattleSelectPoins { get { return PlayerPrefs.GetInt("CPUBattleSelectPoins"); } set { PlayerPrefs.SetInt("CPUBattleSelectPoins", value); } }
    /// <summary>前回バトルしたレベル（0始まり）</summary>
    public static int LastCPUBattleEnemy { get { return PlayerPrefs.GetInt("LastCPUBattleEnemy"); } set { PlayerPrefs.SetInt("LastCPUBattleEnemy", value); } }
    /// <summary>
    /// With no saved value, life starts full at ServerSave.LifeMax.
    /// </summary>
    public static int LifeCount { get { return PlayerPrefs.GetInt("LifeCount", ServerSave.LifeMax); } set { PlayerPrefs.SetInt("LifeCount", value); } }
    /// <summary>次のライフ回復までの秒数</summary>
    public static float LifeCounter { get { return PlayerPrefs.GetFloat("LifeCounter"); } set { PlayerPrefs.SetFloat("LifeCounter", value); } }
    /// <summary>ライフ変動時間</summary>
    public static string LifeMoveTime { get { return PlayerPrefs.GetString("LifeMoveTime", System.DateTime.Now.ToString()); } set { PlayerPrefs.SetString("LifeMoveTime", value); } }
    public static float RacketGripPosX { get { return PlayerPrefs.GetFloat("RacketGripPosX", 0f); } set { PlayerPrefs.SetFloat("RacketGripPosX", value); } }
    /// <summary>
    /// Together with X the default grip offset is (0, 0.09), which PlayerRacket.RacketParaSet
    /// reads.
    /// </summary>
    public static float RacketGripPosY { get { return PlayerPrefs.GetFloat("RacketGripPosY", 0.09f); } set { PlayerPrefs.SetFloat("RacketGripPosY", value); } }
}
