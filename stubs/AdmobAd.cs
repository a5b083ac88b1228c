// Stand-in for the AdMob plugin: it prints what it would ask for. No ad is shown and nothing leaves the machine.
using UnityEngine;

public class AdmobAd
{
    static readonly AdmobAd instance = new AdmobAd();

    public static AdmobAd Instance() => instance;

    public void Init(string code) => Debug.Log("AdMob: init " + code);

    public void LoadInterstitialAd() => Debug.Log("AdMob: interstitial requested");
}
