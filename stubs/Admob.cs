// Stand-in for the Admob ad plugins (AdmobMIRETRA, AdmobMIRETRA_Interstitial, AdmobVNTIS), a service
// that is not rebuilt: each call prints what it would show or hide.
using System;

public static class AdmobMIRETRA
{
	public static void _showBanner() => Console.WriteLine("Admob: banner shown");
}

public static class AdmobMIRETRA_Interstitial
{
	public static bool _isAdLoaded()
	{
		Console.WriteLine("Admob: interstitial loaded");
		return true;
	}

	public static void _showInterstitial() => Console.WriteLine("Admob: interstitial shown");
}

public static class AdmobVNTIS
{
	public static void _hideBanner() => Console.WriteLine("Admob: banner hidden");
}
