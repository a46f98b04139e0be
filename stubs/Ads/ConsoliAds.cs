// Stand-in for the ads SDK, not the SDK: no ad is fetched or shown. It tells on the console what
// it would show, keeps which rewarded videos are loaded, and raises the completion event when one
// is played.
using System;
using UnityEngine;

public class ConsoliAds
{
    public static ConsoliAds Instance { get; private set; } = new ConsoliAds();
    public static event Action onRewardedVideoAdCompletedEvent;

    readonly System.Collections.Generic.HashSet<int> loaded = new System.Collections.Generic.HashSet<int>();

    internal static void Reset()
    {
        Instance = new ConsoliAds();
        onRewardedVideoAdCompletedEvent = null;
    }

    public void ShowInterstitial(int placement) => Host.Say($"[ads] interstitial shown (placement {placement})");

    public void LoadRewarded(int placement)
    {
        loaded.Add(placement);
        Host.Say($"[ads] rewarded video loaded (placement {placement})");
    }

    public bool IsRewardedVideoAvailable(int placement) => loaded.Contains(placement);

    public void ShowRewardedVideo(int placement)
    {
        if (!loaded.Remove(placement)) return;
        Host.Say($"[ads] rewarded video played (placement {placement})");
        onRewardedVideoAdCompletedEvent?.Invoke();
    }
}
