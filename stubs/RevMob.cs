// Stand-in for the RevMob SDK: shows no ad; it sends the SDK's messages to the GameObject named in Start.
using System.Collections.Generic;

using UnityEngine;

public class RevMob
{
	Dictionary<string, string> appIds;

	string gameObjectName;

	public static RevMob Start(Dictionary<string, string> appIds, string gameObjectName)
	{
		Debug.Log("RevMob started");
		return new RevMob { appIds = appIds, gameObjectName = gameObjectName };
	}

	public void ShowFullscreen()
	{
		Show("Fullscreen");
	}

	public void ShowPopup()
	{
		Show("Popup");
	}

	void Show(string adUnitType)
	{
		GameObject target = GameObject.Find(gameObjectName);
		if (!appIds.ContainsKey(Application.platform.ToString()))
		{
			target.SendMessage("AdDidFail", adUnitType);
			return;
		}
		Debug.Log("RevMob shows " + adUnitType);
		target.SendMessage("AdDidReceive", adUnitType);
		target.SendMessage("AdDisplayed", adUnitType);
	}
}
