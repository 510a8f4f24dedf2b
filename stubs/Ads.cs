// Stand-ins for the ad services that the game calls (its banner and interstitial plug-ins), which
// are not rebuilt here: each call logs one line naming the ad asked for, and shows nothing.
using UnityEngine;

public static class AdsManager
{
    public static void ShowBanner() { Debug.Log("Ads: banner shown"); }
    public static void HideBanner() { Debug.Log("Ads: banner hidden"); }
    public static void ShowAdmobInterstitial() { Debug.Log("Ads: Admob interstitial"); }
    public static void ShowHeyzapInterstitial() { Debug.Log("Ads: Heyzap interstitial"); }
    public static void ShowLeadboltInterstial() { Debug.Log("Ads: Leadbolt interstitial"); }
}

public class AdManager : MonoBehaviour
{
    public void ShowAd(string zone) { Debug.Log("Ads: Unity ad '" + zone + "'"); }
}

public static class startapp
{
    public static void bannertop() { Debug.Log("Ads: StartApp top banner shown"); }
    public static void hidebannertop() { Debug.Log("Ads: StartApp top banner hidden"); }
}
