/// <summary>
/// タグ名
/// </summary>
public enum GameTagName
{
    Ball
}
