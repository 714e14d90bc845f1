/*
 * Each master property loads its table on first access and keeps the array. Load reads a Resources
 * text asset, skips the header line and blank lines, and splits each line on commas for the row
 * function.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// マスターデータ（Resources のデータファイルから一度だけ読む）
/// </summary>
public static class MstData
{
    /// <summary>
    /// Null until LevelLock is first read.
    /// </summary>
    private static int[] levelLock = null;
    private static EnemyMst[] enemyMsts = null;
    private static RacketMst[] racketMsts = null;

    /// <summary>ページ4～7の解放に必要なメダル数（昇順）</summary>
    public static int[] LevelLock { get { return levelLock ?? (levelLock = Load("LevelLock", c => int.Parse(c[0]))); } }
    /// <summary>レベルごとの敵</summary>
    public static EnemyMst[] EnemyMsts { get { return enemyMsts ?? (enemyMsts = Load("EnemyMst", c => new EnemyMst { nameJPN = c[0], nameENG = c[1], rank = c[2], rankEng = c[3] })); } }
    /// <summary>ラケット</summary>
    public static RacketMst[] RacketMsts { get { return racketMsts ?? (racketMsts = Load("RacketMst", c => new RacketMst { rarity = int.Parse(c[0]), power = int.Parse(c[1]) })); } }

    /// <summary>見出し行の後の行を1行ずつ読む</summary>
    public static T[] Load<T>(string file, System.Func<string[], T> row)
    {
        List<T> list = new List<T>();
        // A missing asset makes .text throw; lines split only on '\n', and the Trim below removes
        // a trailing '\r'.
        string[] lines = Resources.Load<TextAsset>(file).text.Split('\n');
        for (int i = 1; i < lines.Length; i++)
        {
            if (lines[i].Trim() != string.Empty)
            {
                list.Add(row(lines[i].Trim().Split(',')));
            }
        }
        return list.ToArray();
    }
}
