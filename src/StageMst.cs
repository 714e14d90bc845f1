/// <summary>
/// ステージマスター
/// </summary>
public class StageMst
{
    public static bool TrainingStageCheck = false; //トレーニングステージか
    /// <summary>
    /// Static, so these are shared by all stages. name comes from the CSV.
    /// </summary>
    public static int StageNumCheck = 1; //現在のステージ番号

    public string name; //ステージ名
}
