/// <summary>
/// サウンド管理（再生中のBGMと音量。音はエンジンが鳴らす）
/// </summary>
public static class SoundManager
{
    /// <summary>音量設定</summary>
    public class VolumeSetting
    {
        /// <summary>
        /// Starts at full volume.
        /// </summary>
        public float Bgm = 1.0f;
    }

    /// <summary>
    /// One shared setting that Result mutes and restores.
    /// </summary>
    public static VolumeSetting Volume = new VolumeSetting();
    /// <summary>再生中のBGM</summary>
    public static string NowBgm = string.Empty;

    /// <summary>BGM再生</summary>
    public static void PlayBgm(string bgmName)
    {
        // Only records the name.
        NowBgm = bgmName;
    }
}
