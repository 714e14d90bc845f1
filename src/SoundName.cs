/// <summary>
/// サウンド名
/// </summary>
public static class SoundName
{
    public enum Bgm { BGM_Title }
}
