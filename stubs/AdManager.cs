// Stand-in for the ad plugin's component on the "AdManager" object. Ad services are not rebuilt:
// it records each request for the host to read and shows nothing.
using System.Collections.Generic;
using UnityEngine;

public class AdManager : MonoBehaviour
{
    /// <summary>Every request received, in order.</summary>
    public readonly List<string> Requests = new List<string>();
    void ShowBannerAD() => Requests.Add("ShowBannerAD");
    void HideBannerAD() => Requests.Add("HideBannerAD");
    void CacheInterstitialAD() => Requests.Add("CacheInterstitialAD");
    void ShowInterstitialAD() => Requests.Add("ShowInterstitialAD");
    void CacheVideoAD() => Requests.Add("CacheVideoAD");
    void ShowVideoAD() => Requests.Add("ShowVideoAD");
}
