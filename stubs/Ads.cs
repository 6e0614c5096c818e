// Ad service stand-in (ad services are not rebuilt here): asking for an ad prints one line and shows none.
using System;
using UnityEngine;

public static class UnityAdsHelper
{
	public static void ShowAd() { Engine.Print( "ad: a video ad was asked for" ); }
}

[Serializable]
public class AdsController : MonoBehaviour
{
	public virtual void ShowHeyZap() { Engine.Print( "ad: a HeyZap ad was asked for" ); }
	public virtual void AdmobInterShow() { Engine.Print( "ad: an AdMob interstitial was asked for" ); }
}
