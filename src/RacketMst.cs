/// <summary>
/// ラケットマスター
/// </summary>
public class RacketMst
{
    public int rarity; //レアリティ 0～2
    public int power; //打球の速さ
}
