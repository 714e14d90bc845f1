/// <summary>
/// サーバー設定値
/// </summary>
public static class ServerSave
{
    /// <summary>最大ライフ</summary>
    public static int LifeMax = 5;
    /// <summary>1ライフの回復秒数</summary>
    public static int LifeRecoveryTime = 300;
}
