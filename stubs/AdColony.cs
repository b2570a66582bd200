// Stand-in for the AdColony SDK: shows no video; it logs the one it would show and calls
// OnVideoFinished, as the SDK does when the video closes.
using System;

using UnityEngine;

public static class AdColony
{
	public static Action<bool> OnVideoFinished;

	public static Action<bool, string, int> OnV4VCResult;

	static string[] zones = new string[0];

	public static void Configure(string version, string appId, string[] zoneIds)
	{
		Debug.Log("AdColony configured: " + appId);
		zones = zoneIds;
	}

	public static bool IsVideoAvailable(string zoneId)
	{
		return Array.IndexOf(zones, zoneId) >= 0;
	}

	public static bool IsV4VCAvailable(string zoneId)
	{
		return IsVideoAvailable(zoneId);
	}

	public static void ShowVideoAd(string zoneId)
	{
		Show("video", zoneId);
	}

	public static void ShowV4VC(bool postPopup, string zoneId)
	{
		Show("V4VC video", zoneId);
	}

	public static void OfferV4VC(bool postPopup, string zoneId)
	{
		Show("V4VC offer", zoneId);
	}

	static void Show(string ad, string zoneId)
	{
		Debug.Log("AdColony shows " + ad + ": " + zoneId);
		if (OnVideoFinished != null)
		{
			OnVideoFinished(true);
		}
	}
}
