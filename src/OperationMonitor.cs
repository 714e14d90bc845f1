/*
 * Counts rallies, serves and serve returns, each raised by one through its own method.
 */
using UnityEngine;

/// <summary>
/// プレイ記録
/// </summary>
public class OperationMonitor : MonoBehaviour
{
    public int rallyCount = 0; //ラリー数
    public int serveCount = 0; //サーブ数
    public int serveReturnCount = 0; //サーブレシーブ数

    public void RallyAdd() { rallyCount++; }
    public void ServeAdd() { serveCount++; }
    public void ServeReturnAdd() { serveReturnCount++; }
}
