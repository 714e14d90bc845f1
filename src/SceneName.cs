/// <summary>
/// シーン名
/// </summary>
public enum SceneName
{
    Title,
    LevelSelect,
    RacketSelect,
    Game
}
