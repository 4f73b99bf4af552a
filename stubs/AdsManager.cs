// Stand-in for the ad service: shows no ad, and prints one line naming the ad asked for.
using System;

public class AdsManager {
	public static AdsManager Instance = new AdsManager();
	public void ShowUnityAddAndintersetiol() { Console.WriteLine("ad: unity video and interstitial"); }
	public void showUnityHeyzap() { Console.WriteLine("ad: heyzap"); }
	public void ShowInterstitail() { Console.WriteLine("ad: interstitial"); }
}
