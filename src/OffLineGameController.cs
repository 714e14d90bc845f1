/// <summary>
/// オフライン対戦のゲーム進行（サーブの状態は基底の Serve, ServerIsPlayer）
/// </summary>
public class OffLineGameController : GameControllerBase
{
}
