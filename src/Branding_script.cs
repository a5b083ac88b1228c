/*
 * Holds link and ad-code settings and offers methods that open those links, request an
 * interstitial ad and send analytics events.
 */
using UnityEngine;

public class Branding_script : MonoBehaviour {

	public string More_Games_Link = string.Empty;
	public string Admob_Code = string.Empty;
    public string Rating_link = string.Empty;
	public string facebookLink = string.Empty;
	public string twitterLink = string.Empty;
	void Start () {
		// Kept across scene loads, so later scenes can still reach these settings.
		DontDestroyOnLoad (this.gameObject);
		AdmobAd.Instance().Init(Admob_Code);
	}


	public void call_more_games()
	{
		Application.OpenURL (More_Games_Link);
			}
	
	public void call_facebook()
	{
		Application.OpenURL (facebookLink);
	}
	
	public void call_twitter()
	{
		Application.OpenURL (twitterLink);
	}
	public void call_admob()
	{
		AdmobAd.Instance ().LoadInterstitialAd ();
		// Init runs again after the load request, with the same code used in Start.
		AdmobAd.Instance ().Init (Admob_Code);
	}
	public void call_analytics(string lvl,string status)
	{
		Analytics.gua.sendEventHit (lvl, status, null, -1);
	}
	public void call_rating()
	{
        Application.OpenURL(Rating_link);
	}
}
