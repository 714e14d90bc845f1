/*
 * Loads the Localization table on the first call, keyed by each row's first cell, then returns
 * cell 1 for Japanese or cell 2 for English by the enum's value.
 */
using System.Collections.Generic;

/// <summary>
/// テキストテーブル（Localization.csv：id, 日本語, 英語）
/// </summary>
public static class Localization
{
    private static Dictionary<string, string[]> texts = null;

    /// <summary>現在の言語でテキスト取得</summary>
    public static string GetText(string id)
    {
        if (texts == null)
        {
            texts = new Dictionary<string, string[]>();
            foreach (string[] row in MstData.Load("Localization", c => c))
            {
                // A repeated id keeps the last row.
                texts[row[0]] = row;
            }
        }
        // An unknown id throws KeyNotFoundException.
        return texts[id][1 + (int)Language.NowLanguage];
    }
}
