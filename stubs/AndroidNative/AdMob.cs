// Stand-in for the Android plug-in's ad controller: nothing is shown, each request is logged.
using UnityEngine;

/// <summary>Audience gender for ad targeting.</summary>
public enum GoogleGenger
{
	Unknown,
	Male,
	Female
}

/// <summary>Logs the ads it is asked to load and show.</summary>
public class AndroidAdMobController : SA_Singleton<AndroidAdMobController>
{
	private string interstitialUnitId;

	public void Init(string bannerId)
	{
		Debug.Log("Ads: init, banner unit " + bannerId);
	}

	public void SetGender(GoogleGenger gender)
	{
		Debug.Log("Ads: gender " + gender);
	}

	public void LoadInterstitialAd()
	{
		Debug.Log("Ads: load interstitial " + interstitialUnitId);
	}

	public void ShowInterstitialAd()
	{
		Debug.Log("Ads: show interstitial " + interstitialUnitId);
	}

	public void SetInterstisialsUnitID(string id)
	{
		interstitialUnitId = id;
		Debug.Log("Ads: interstitial unit " + id);
	}
}
