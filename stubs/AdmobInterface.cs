// Stand-in for the ad service: there is no ad network here, so a rewarded video counts as watched
// and calls back at once, and an interstitial shows nothing.
using System;

public class AdmobInterface
{
    public static AdmobInterface instance { get; } = new AdmobInterface();

    public void ShowRewardVideo(Action onRewarded)
    {
        onRewarded?.Invoke();
    }

    public void ShowInterstitialIE()
    {
    }
}
