// Stand-in for the reward-video ad service: plays no video; mutes, reports it watched, then closes.
using System;

/// <summary>Reward-video ads.</summary>
public class AdReward
{
    public static AdReward Instance { get; } = new AdReward();

    /// <summary>Shows a reward video: soundMute as it starts, reward when watched to the end, close as it closes.</summary>
    public void RewardStart(Action reward, Action soundMute, Action close)
    {
        soundMute();
        reward();
        close();
    }
}
