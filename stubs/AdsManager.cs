// Stand-in for the game's ad service: it shows no ad, only logs the call. datePassed stays false.
using UnityEngine;

public enum AdSets
{
    AdSet1,
    AdSet2,
    AdSet3,
    AdSet4
}

public class AdsManager
{
    public static AdsManager instance = new AdsManager();
    public static bool datePassed;
    public bool isSmartBanner;

    public void ShowBanner() { Debug.Log("Ads stand-in: banner shown"); }
    public void HideBanner() { Debug.Log("Ads stand-in: banner hidden"); }
    public void ShowAd(AdSets adSet) { Debug.Log("Ads stand-in: ad " + adSet); }
}
