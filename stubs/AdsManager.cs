// A plain stand-in for the ad service: there is no ad network here. The banner does nothing, and
// each full-screen ad prints one line naming the ad that would show.
using System;

public class AdsManager {

	public static AdsManager Instance = new AdsManager ();

	public void showBanner (){
	}

	public void ShowInterstitail (){
		Console.WriteLine ("ad: interstitial");
	}

	public void Levelcomplete (){
		Console.WriteLine ("ad: level complete");
	}

	public void Levelquit (){
		Console.WriteLine ("ad: quit");
	}
}
