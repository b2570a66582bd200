// Stand-in for the Adunion SDK: shows no banner; it logs what it does.
using UnityEngine;

public class AdunionUnityIns
{
	public static AdunionUnityIns Instance = new AdunionUnityIns();

	public void InitAdunionInsCs()
	{
		Debug.Log("Adunion initialised");
	}

	public void CloseBannerAdCs()
	{
		Debug.Log("Adunion banner closed");
	}
}
