/// <summary>
/// 表示言語
/// </summary>
public static class Language
{
    public enum LANGUAGE { Japanese, English }

    /// <summary>現在の言語</summary>
    public static LANGUAGE NowLanguage = LANGUAGE.Japanese;
}
