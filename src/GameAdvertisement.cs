/*
 * Abstract ad interface: subclasses do their setup in InitAd and implement load, show and hide.
 */
using UnityEngine;

public abstract class GameAdvertisement   {

    abstract protected void InitAd();

    abstract public void LoadAd();
    abstract public void ShowAd();
    abstract public void HideAd();
}
