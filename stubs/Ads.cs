// Stand-in for the ad network: a video ad is only a line on the console.
using System;

public static class Ads
{
	public static void ShowVideoAd() {
		Console.WriteLine("(video ad)");
	}
}
