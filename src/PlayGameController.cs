/// <summary>
/// CPU戦のゲーム進行
/// </summary>
public class PlayGameController : GameControllerBase
{
    /// <summary>
    /// Static: shared by all controllers and kept across scene loads.
    /// </summary>
    public static int WinSetPoint = 11; //1セットの勝利ポイント
    public static int SetCount = 3; //セット数
    public static bool GimmickGame = false; //ギミックステージか
}
