// Stand-in for the AdLooper SDK: shows no ad; it logs the one it would show.
using UnityEngine;

public static class AdLooperAndroid
{
	public static void showAd(string adType, int timeout)
	{
		Debug.Log("AdLooper shows " + adType);
	}
}
