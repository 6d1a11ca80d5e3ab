// Stand-in for the ad service: there are no ads here. An interstitial closes at once; a rewarded video
// is never watched, so it answers false.
using UnityEngine.Events;

public class Advertisements
{
    public static Advertisements Instance { get; } = new Advertisements();

    public void Initialize()
    {
    }

    public void ShowInterstitial(UnityAction closed)
    {
        closed();
    }

    public void ShowRewardedVideo(UnityAction<bool> completed)
    {
        completed(false);
    }
}
