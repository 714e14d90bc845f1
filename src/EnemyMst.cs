/// <summary>
/// 敵マスター
/// </summary>
public class EnemyMst
{
    /// <summary>
    /// Filled by MstData.EnemyMsts from the first four CSV columns, in this order.
    /// </summary>
    public string nameJPN; //日本語名
    public string nameENG; //英語名
    public string rank; //ランク
    public string rankEng; //英語ランク
}
