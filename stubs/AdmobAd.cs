// Stand-in for the AdmobAd plugin. No ad network is here: loading and showing an interstitial
// do nothing, and no ad is ever shown.
public class AdmobAd
{
	static readonly AdmobAd instance = new AdmobAd();

	public static AdmobAd Instance()
	{
		return instance;
	}

	public void LoadInterstitialAd(bool show)
	{
	}

	public void ShowInterstitialAd()
	{
	}
}
