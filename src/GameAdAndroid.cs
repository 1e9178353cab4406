/*
 * Android version of GameAdvertisement. It sends interstitial loading and showing to the
 * AndroidAdMobController singleton after setting the banner unit, interstitial unit and gender
 * once in the constructor. HideAd has no body.
 */
using UnityEngine;

public class GameAdAndroid : GameAdvertisement {



    const string MY_BANNERS_AD_UNIT_ID = "ca-app-pub-XXXXXXXXXXXXXXXX/BANNER_UNIT_ID";
    const string MY_INTERSTISIALS_AD_UNIT_ID = "ca-app-pub-XXXXXXXXXXXXXXXX/INTERSTITIAL_UNIT_ID";


    public  GameAdAndroid()
    {
        // Setup runs in the constructor, so creating this object in MGameController.InitAd is
        // enough before LoadAd or ShowAd is called.
        InitAd();
    }
    protected override void InitAd()
    {
        SA_Singleton<AndroidAdMobController>.instance.Init(MY_BANNERS_AD_UNIT_ID);
        SA_Singleton<AndroidAdMobController>.instance.SetInterstisialsUnitID(MY_INTERSTISIALS_AD_UNIT_ID);
        SA_Singleton<AndroidAdMobController>.instance.SetGender(GoogleGenger.Unknown);
    }

    public override void LoadAd()
    {
        SA_Singleton<AndroidAdMobController>.instance.LoadInterstitialAd();
    }

    public override void ShowAd()
    {
        SA_Singleton<AndroidAdMobController>.instance.ShowInterstitialAd();
    }

    /// <summary>
    /// With no body, the hide calls in MUiController change nothing on Android.
    /// </summary>
    public override void HideAd()
    {
        
    }
}
