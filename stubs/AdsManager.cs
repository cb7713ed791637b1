// Stand-in for the ad networks (not rebuilt here): each call prints one line "ad: METHOD" on standard output.
using System;
using System.Runtime.CompilerServices;

public class AdsManager {

	public static AdsManager Instance = new AdsManager ();
	// No ad network is here: no rewarded video is available unless a test's own call sets this.
	public bool rewardedVideoAvailable;

	static void Show ([CallerMemberName] string method = "")
	{
		Console.WriteLine ("ad: " + method);
	}

	public bool isRewardedVideoAvailable () { Show (); return rewardedVideoAvailable; }
	public void ShowBannerAtTopRight () { Show (); }
	public void ShowInterstitial () { Show (); }
	public void showUniyRewarded () { Show (); }
	public void ShowStartappSplash () { Show (); }
	public void ShowApplovinStartapp () { Show (); }
	public void ShowHeyzappAmobStartapp () { Show (); }
	public void ShowUnityAdmobStartapp () { Show (); }
	public void ShowUnityHeyzappapplovinStartappadmob () { Show (); }
	public void Nativealargedestroy () { Show (); }
	public void nativeadddestroy () { Show (); }
	public void NativeaSmalldestroy () { Show (); }
}
