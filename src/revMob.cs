/*
 * Decides whether and which full-screen ad to show, using PlayerPrefs counters so ads appear only
 * every one or two opportunities. Start leaves early when ads are off, handles the start screen,
 * and after six seconds picks one provider for this scene. showFullscreenAd later acts on that
 * choice. The RevMob session is created lazily in OnGUI. AdColony videos stop the BGMusic object,
 * and OnVideoFinished starts it again.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

using Random = UnityEngine.Random;

[Serializable]
public class revMob : MonoBehaviour
{
	private Dictionary<string, string> APP_IDS;

	private RevMob revmob;

	private bool showADS;

	private bool showRevMob;

	private bool showChartboost;

	private bool showAdColonyAds;

	private bool showAppFlood;

	private bool showAdLooper;

	private bool showAdBuddiz;

	public revMob()
	{
		APP_IDS = new Dictionary<string, string>();
	}

	public virtual IEnumerator Start()
	{
		// With ads off the behaviour removes itself and shows nothing.
		if (EncryptedPlayerPrefs.GetInt("DONTSHOWADS") == 1)
		{
			Destroy(GetComponent(typeof(revMob)));
			yield break;
		}
		if ("START_large" == Application.loadedLevelName || "START_small" == Application.loadedLevelName)
			showAdsOnStartScreen();
		yield return new WaitForSeconds(6);
		// Integer Random.Range excludes the maximum, so counter is 1 or 2.
		int counter = Random.Range(1, 3);
		print("!!!!!!_counter: " + counter);
		// Qualifies only when enough opportunities have passed and the scene is not one of the
		// listed menu scenes.
		if (PlayerPrefs.GetInt("FullscreenAdsCount") >= counter && "START" != Application.loadedLevelName && "sModes" != Application.loadedLevelName && "sAllLevels" != Application.loadedLevelName && "sUpgrades" != Application.loadedLevelName && "sMissions" != Application.loadedLevelName && "sGarage" != Application.loadedLevelName && "sReward" != Application.loadedLevelName && "sBank" != Application.loadedLevelName && "sPrizes" != Application.loadedLevelName && "sRewardPrize" != Application.loadedLevelName && "sMultiplayer" != Application.loadedLevelName && "sCredits" != Application.loadedLevelName && "sAchievements" != Application.loadedLevelName && "sFuelTutorial" != Application.loadedLevelName && "sSkip" != Application.loadedLevelName && "sFreeZeds" != Application.loadedLevelName)
		{
			showADS = true;
			// Above 0.9 picks AdColony (about 10%), above 0.5 AdLooper (40%), above 0.2 AdBuddiz
			// (30%). Otherwise it picks RevMob, but only if the session already exists; if not, no
			// provider flag is set.
			float chance = Random.Range(0, 1f);
			if (chance > 0.9f)
			{
				showAdColonyAds = true;
				AdColony.OnVideoFinished = OnVideoFinished;
			}
			else if (chance > 0.5f)
				showAdLooper = true;
			else if (chance > 0.2f)
				showAdBuddiz = true;
			else if (revmob != null)
				showRevMob = true;
		}
	}


	public virtual void OnEnable()
	{
		// Each handler added here is removed in OnDisable, so AdBuddiz events never reach a
		// disabled component.
		AdBuddizManager.didFailToShowAd += DidFailToShowAd;
		AdBuddizManager.didShowAd += DidShowAd;
		AdBuddizManager.didClick += DidClick;
		AdBuddizManager.didHideAd += DidHideAd;
	}

	public virtual void OnDisable()
	{
		AdBuddizManager.didFailToShowAd -= DidFailToShowAd;
		AdBuddizManager.didShowAd -= DidShowAd;
		AdBuddizManager.didClick -= DidClick;
		AdBuddizManager.didHideAd -= DidHideAd;
	}

	public virtual void OnGUI()
	{
		if (revmob == null)
		{
			// Retried on each GUI pass until RevMob.Start returns a session built from APP_IDS.
			revmob = RevMob.Start(APP_IDS, "Managers");
		}
	}

	public virtual IEnumerator showFullscreenAd()
	{
		print("!!!!!!!!!!!showADS: " + showADS + " DONTSHOWADS: " + EncryptedPlayerPrefs.GetInt("DONTSHOWADS") + " FullscreenAdsCount: " + PlayerPrefs.GetInt("FullscreenAdsCount"));
		if (EncryptedPlayerPrefs.GetInt("DONTSHOWADS") == 1)
			yield break;
		// A scene that did not qualify at Start only adds one to the count, so a later scene can
		// reach its counter.
		if (!showADS)
		{
			PlayerPrefs.SetInt("FullscreenAdsCount", PlayerPrefs.GetInt("FullscreenAdsCount") + 1);
			yield break;
		}
		print("!!!!!!!!!!!showRevMob: " + showRevMob + " showAdColonyAds: " + showAdColonyAds + " showAdLooper: " + showAdLooper + " showAdBuddiz: " + showAdBuddiz);
		if (showRevMob)
			revmob.ShowFullscreen();
		else if (showAdColonyAds)
			if (AdColony.IsVideoAvailable("YOUR_ADCOLONY_ZONE_ID"))
			{
				// Music stops just before the video; OnVideoFinished starts it again.
				yield return new WaitForSeconds(0.1f);
				if (GameObject.Find("BGMusic"))
					GameObject.Find("BGMusic").audio.Stop();
				AdColony.ShowVideoAd("YOUR_ADCOLONY_ZONE_ID");
			}
			else if (revmob != null)
			{
				revmob.ShowFullscreen();
			}
			else AdLooperAndroid.showAd("interstitial", 10);
		else if (showAdLooper)
			AdLooperAndroid.showAd("interstitial", 10);
		else if (showAdBuddiz)
			AdBuddizBinding.showAd();
		// Resets to 1 after any qualifying call, even when no provider flag was set and nothing
		// showed. The next scene then qualifies only if it draws counter 1.
		PlayerPrefs.SetInt("FullscreenAdsCount", 1);
	}

	public virtual void showPopupAd()
	{
		if (EncryptedPlayerPrefs.GetInt("DONTSHOWADS") == 1)
			return;
		if (revmob != null)
		{
			revmob.ShowPopup();
		}
	}

	public virtual void showAdsOnStartScreen()
	{
		int threshold = Random.Range(1, 3);
		// Read with default 0: on the first start screen, 0 is below either threshold and the
		// count becomes 1.
		if (PlayerPrefs.GetInt("AdsCountOnStart", 0) >= threshold)
		{
			// About 15% of qualifying visits try an AdColony video first. Otherwise it uses
			// AdBuddiz if ready, then a 30% chance of RevMob if a session exists, else AdLooper.
			if (Random.Range(0, 1f) > 0.85f)
			{
				AdColony.OnVideoFinished = OnVideoFinished;
				if (AdColony.IsVideoAvailable("YOUR_ADCOLONY_ZONE_ID"))
				{
					if (GameObject.Find("BGMusic"))
						GameObject.Find("BGMusic").audio.Stop();
					AdColony.ShowVideoAd("YOUR_ADCOLONY_ZONE_ID");
				}
				else if (revmob != null)
				{
					revmob.ShowFullscreen();
				}
				else 
					AdLooperAndroid.showAd("interstitial", 10);
			}
			else if (AdBuddizBinding.isReadyToShowAd())
				AdBuddizBinding.showAd();
			else if (revmob != null && Random.Range(0, 1f) < 0.3f)
				revmob.ShowFullscreen();
			else
				AdLooperAndroid.showAd("interstitial", 10);
			PlayerPrefs.SetInt("AdsCountOnStart", 1);
		}
		else
			PlayerPrefs.SetInt("AdsCountOnStart", PlayerPrefs.GetInt("AdsCountOnStart", 0) + 1);
		// Keeps the stored count at least 1 if a zero or negative value was stored.
		if (PlayerPrefs.GetInt("AdsCountOnStart", 0) <= 0)
			PlayerPrefs.SetInt("AdsCountOnStart", 1);
	}

	public virtual void AdDidReceive(object adUnitType)
	{
		Debug.Log("Ad did received");
	}

	/// <summary>
	/// When an ad fails, it shows an AdColony video if one is ready, else an AdLooper interstitial.
	/// </summary>
	public virtual void AdDidFail(object adUnitType)
	{
		Debug.Log("Ad did not received");
		AdColony.OnVideoFinished = OnVideoFinished;
		if (AdColony.IsVideoAvailable("YOUR_ADCOLONY_ZONE_ID"))
		{
			if (GameObject.Find("BGMusic"))
				GameObject.Find("BGMusic").audio.Stop();
			AdColony.ShowVideoAd("YOUR_ADCOLONY_ZONE_ID");
		}
		else
			AdLooperAndroid.showAd("interstitial", 10);
	}

	public virtual void AdDisplayed(object adUnitType)
	{
		Debug.Log("Ad displayed");
	}

	public virtual void UserClickedInTheAd(object adUnitType)
	{
		Debug.Log("Ad clicked");
	}

	public virtual void UserClosedTheAd(object adUnitType)
	{
		Debug.Log("Ad closed");
	}

	/// <summary>
	/// Restarts BGMusic after an AdColony video, whether or not the video was shown.
	/// </summary>
	public virtual void OnVideoFinished(bool wasShown)
	{
		Debug.Log("On Video Finished");
		if (GameObject.Find("BGMusic"))
			GameObject.Find("BGMusic").audio.Play();
	}

	public virtual void DidFailToShowAd(string AdBuddizError)
	{
		// AdBuddiz failures fall back to an AdLooper interstitial.
		AdLooperAndroid.showAd("interstitial", 10);
	}

	public virtual void DidShowAd()
	{

	}

	public virtual void DidClick()
	{

	}

	public virtual void DidHideAd()
	{

	}

	public virtual void Main()
	{
		// The only entry of APP_IDS, which OnGUI passes to RevMob.Start.
		APP_IDS["Android"] = "YOUR_REVMOB_APP_ID";
	}
}
