/*
 * Routing scene that picks the screen-size variant of the next scene and loads it. Awake sets up
 * or closes ads on Android. Start waits two frames, picks _small or _large by screen width,
 * applies purchase redirects, then loads the scene of the first true flag.
 */
using System;
using System.Collections;

using UnityEngine;

[Serializable]
public class resolution : MonoBehaviour
{
	private GameObject md;

	private mdManager mdScript;

	public bool loadUPGRADE;

	public bool loadUPGRADEinLevel;

	public bool loadBUY;

	public bool loadSTART;

	public bool loadAllLevels;

	public bool dialogPrincess;

	public bool dialogNewGame;

	public bool dialog0Stars;

	public bool LAGscreen;

	public bool ADscreen;

	public bool ADExitscreen;

	private string res;

	public resolution()
	{
		res = "_large";
	}

	public virtual void Awake()
	{
		// On Android only the LAGscreen initialises the ad libraries; every other scene closes the
		// banner.
		if (LAGscreen && Application.platform == RuntimePlatform.Android)
		{
			AdunionUnityIns.Instance.InitAdunionInsCs();
			AdBuddizBinding.init();
		}
		else if (Application.platform == RuntimePlatform.Android)
		{
			AdunionUnityIns.Instance.CloseBannerAdCs();
		}
	}

	public virtual IEnumerator Start()
	{
		// Waits two frames before reading Screen.width and finding scene objects.
		yield return null;
		yield return null;
		// The _small suffix is picked on every scene whose width is under 480; only the LAGscreen
		// moves BlackGUITexture.
		if (Screen.width < 480)
		{
			res = "_small";
			if (LAGscreen)
			{
				Vector3 position = GameObject.Find("BlackGUITexture").guiTexture.transform.position;
				position.y = -5;
				GameObject.Find("BlackGUITexture").guiTexture.transform.position = position;
			}
		}
		else if (LAGscreen)
		{
			// On a wide screen the LAGscreen goes straight to START_large and skips everything
			// below.
			Application.LoadLevel("START" + res);
			yield break;
		}
		if (GameObject.Find("mdManager"))
		{
			md = GameObject.Find("mdManager");
			mdScript = (mdManager)md.GetComponent("mdManager");
			// Once BOUGHT holds this value, the ad scenes forward to their next scene instead of
			// showing the ad.
			if (ADscreen && "bought1OO" == mdManager.BOUGHT)
			{
				Application.LoadLevel("UPGRADES_InLevel" + res);
				yield break;
			}
			if (ADExitscreen && "bought1OO" == mdManager.BOUGHT)
			{
				Application.LoadLevel("allLevels" + res);
				yield break;
			}
		}
		// Flags are checked in this order and only the first true one loads; with none set, no
		// scene is loaded.
		if (loadUPGRADE)
		{
			Application.LoadLevel("UPGRADES" + res);
		}
		else if (loadUPGRADEinLevel)
		{
			Application.LoadLevel("UPGRADES_InLevel" + res);
		}
		else if (loadBUY)
		{
			Application.LoadLevel("BUY" + res);
		}
		else if (loadSTART)
		{
			Application.LoadLevel("START" + res);
		}
		else if (loadAllLevels)
		{
			Application.LoadLevel("allLevels" + res);
		}
		else if (dialogPrincess)
		{
			Application.LoadLevel("dialog22Lvl" + res);
		}
		else if (dialogNewGame)
		{
			Application.LoadLevel("dialogNewGame" + res);
		}
		else if (dialog0Stars)
		{
			Application.LoadLevel("0Stars" + res);
		}
		else if (ADscreen)
		{
			Application.LoadLevel("ad" + res);
		}
		else if (ADExitscreen)
		{
			Application.LoadLevel("ad_Exit" + res);
		}
	}

	public virtual void Update()
	{

	}

	public virtual void Main()
	{

	}
}
