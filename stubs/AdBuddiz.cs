// Stand-in for the AdBuddiz SDK: shows no ad; it raises the events that the SDK raises.
using System;

using UnityEngine;

public static class AdBuddizBinding
{
	public static bool ready;

	public static void init()
	{
		Debug.Log("AdBuddiz initialised");
		ready = true;
	}

	public static bool isReadyToShowAd()
	{
		return ready;
	}

	public static void showAd()
	{
		if (!ready)
		{
			if (AdBuddizManager.didFailToShowAd != null)
			{
				AdBuddizManager.didFailToShowAd("NOT_READY");
			}
			return;
		}
		Debug.Log("AdBuddiz shows an ad");
		if (AdBuddizManager.didShowAd != null)
		{
			AdBuddizManager.didShowAd();
		}
	}
}

public static class AdBuddizManager
{
	public static Action<string> didFailToShowAd;

	public static Action didShowAd;

	public static Action didClick;

	public static Action didHideAd;
}
