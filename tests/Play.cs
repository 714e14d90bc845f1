using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from an empty scene, cleared PlayerPrefs and default game statics, and drives the game through the example host.</summary>
public abstract class Play
{
    protected Play()
    {
        PlayerLoop.Reset();
        Language.NowLanguage = Language.LANGUAGE.Japanese;
        GameControllerBase.IsDebug = GameControllerBase.StageGame = GameControllerBase.gameEnd = PlayGameController.GimmickGame = false;
    }

    /// <summary>Runs the example commands, one a line; returns the last one's value as text.</summary>
    protected static string Do(string lines)
    {
        object value = null;
        foreach (string line in lines.Split('\n')) value = Host.Do(line.Trim());
        return value?.ToString();
    }
}
