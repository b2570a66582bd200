/*
 * Checks the scripts in the in-memory engine by building GameObjects, making them the scene with
 * PlayerLoop.Load, playing frames, and asserting on logged lines, level names, positions and
 * prefs. The constructor resets the static state that one test could leave for the next, then
 * routes Console into log so that every Debug.Log line can be asserted. PlayerPrefs persists to a
 * file between tests, so each test that reads a count sets it first.
 */
using System;
using System.IO;

using UnityEngine;
using Xunit;

// The engine's state is static: these tests stay in one class, so they run one at a time.
public class JobTests
{
	/// <summary>
	/// Debug.Log writes through Console, so once the constructor redirects Console, every logged
	/// line collects here.
	/// </summary>
	StringWriter log = new StringWriter();

	public JobTests()
	{
		Application.platform = RuntimePlatform.Android;
		Application.loadedLevelName = "level3";
		Screen.width = 800;
		mdManager.BOUGHT = null;
		// EncryptedPlayerPrefs keeps its values in a static dictionary, so a no-ads purchase from
		// an earlier test would otherwise carry over.
		EncryptedPlayerPrefs.SetInt("DONTSHOWADS", 0);
		AdColony.Configure("", "", new string[0]);
		// Not ready: until init runs, AdBuddizBinding.showAd raises didFailToShowAd("NOT_READY").
		AdBuddizBinding.ready = false;
		// Replaces any leftover scene and resets the frame count and coroutines. It comes before
		// SetOut, so the OnDisable output from the old scene never enters this test's log.
		PlayerLoop.Load();
		Console.SetOut(log);
	}

	static GameObject Managers(bool adColony)
	{
		// isPlaying is set directly rather than through Play, so no "BGMusic plays" line is logged
		// during setup.
		new GameObject("BGMusic").AddComponent<AudioSource>().isPlaying = true;
		GameObject managers = new GameObject("Managers");
		managers.AddComponent<revMob>();
		if (adColony)
		{
			managers.AddComponent<MyAdColony>();
		}
		return managers;
	}

	/// <summary>
	/// Unlike the example's helper, this one leaves the counter at the origin.
	/// </summary>
	static GameObject Counter(string name, float posY)
	{
		GameObject counter = new GameObject(name);
		counter.AddComponent<scaleCounter>().posY = posY;
		return counter;
	}

	/// <summary>
	/// Each row gives a width, space-separated flags, the bought state, and the expected "level y".
	/// For example, 320 with LAGscreen and loadSTART expects START_small, with the black texture at
	/// y -5.
	/// </summary>
	[Theory]
	[InlineData(320, "loadUPGRADE", false, "UPGRADES_small 0")]
	[InlineData(320, "LAGscreen loadSTART", false, "START_small -5")]
	[InlineData(800, "LAGscreen loadUPGRADE", false, "START_large 0")]
	[InlineData(800, "ADscreen", true, "UPGRADES_InLevel_large 0")]
	[InlineData(800, "ADExitscreen", true, "allLevels_large 0")]
	[InlineData(800, "ADscreen", false, "ad_large 0")]
	[InlineData(800, "loadBUY loadSTART", false, "BUY_large 0")]
	[InlineData(800, "", false, "level3 0")]
	public void ResolutionRoutesToTheLevel(int width, string flags, bool bought, string level)
	{
		Screen.width = width;
		mdManager.BOUGHT = bought ? "bought1OO" : null;
		GameObject black = new GameObject("BlackGUITexture");
		black.AddComponent<GUITexture>();
		new GameObject("mdManager").AddComponent<mdManager>();
		resolution routing = new GameObject("resolution").AddComponent<resolution>();
		// RemoveEmptyEntries makes the empty flag string of the last row set no fields.
		foreach (string flag in flags.Split(' ', StringSplitOptions.RemoveEmptyEntries))
		{
			typeof(resolution).GetField(flag).SetValue(routing, true);
		}
		PlayerLoop.Load();
		// 0.1 s is 5 frames, and Start runs on the first of them.
		PlayerLoop.Play(0.1f);
		Assert.Equal(level, Application.loadedLevelName + " " + black.transform.position.y);
	}

	/// <summary>
	/// Load alone runs Awake, Main and OnEnable but not Start, so only what those methods log is
	/// compared.
	/// </summary>
	[Theory]
	[InlineData(RuntimePlatform.Android, true, "Adunion initialised\nAdBuddiz initialised")]
	[InlineData(RuntimePlatform.Android, false, "Adunion banner closed")]
	[InlineData(RuntimePlatform.IPhonePlayer, true, "")]
	public void ResolutionAwakeStartsTheAdSdks(RuntimePlatform platform, bool lagScreen, string logged)
	{
		Application.platform = platform;
		new GameObject("resolution").AddComponent<resolution>().LAGscreen = lagScreen;
		PlayerLoop.Load();
		Assert.Equal(logged, log.ToString().Trim());
	}

	[Theory]
	[InlineData("YOUR_ADCOLONY_ZONE_ID", true, "BGMusic stops\nAdColony shows V4VC offer: YOUR_ADCOLONY_ZONE_ID\nOn Video Finished\nBGMusic plays")]
	[InlineData("YOUR_ADCOLONY_ZONE_ID", false, "BGMusic stops\nAdColony shows V4VC video: YOUR_ADCOLONY_ZONE_ID\nOn Video Finished\nBGMusic plays")]
	[InlineData("OTHER_ZONE", true, "V4VC Ad Not Available\nBGMusic plays")]
	public void MyAdColonyPlaysTheRewardedVideo(string zoneId, bool prePopup, string logged)
	{
		MyAdColony adColony = (MyAdColony)Managers(true).GetComponent(typeof(MyAdColony));
		PlayerLoop.Load();
		PlayerLoop.Play(0.1f);
		// The music is turned off here, so the final assertion proves that the ad path started it
		// again.
		GameObject.Find("BGMusic").audio.isPlaying = false;
		adColony.PlayV4VCAd(zoneId, prePopup, true);
		Assert.Contains(logged, log.ToString());
		Assert.True(GameObject.Find("BGMusic").audio.isPlaying);
	}

	/// <summary>
	/// With 2 left, the test expects an ad and the count to drop to 1; with 0, it expects no ad and
	/// the count to be reset to 1.
	/// </summary>
	[Theory]
	[InlineData(2, 1, true)]
	[InlineData(0, 1, false)]
	public void RevMobShowsAnAdOnTheStartScreen(int count, int countAfter, bool shown)
	{
		Application.loadedLevelName = "START_large";
		PlayerPrefs.SetInt("AdsCountOnStart", count);
		Managers(false);
		PlayerLoop.Load();
		PlayerLoop.Play(0.1f);
		// " shows ", with spaces, matches the log line of any ad SDK that displays something.
		Assert.Equal(shown, log.ToString().Contains(" shows "));
		Assert.Equal(countAfter, PlayerPrefs.GetInt("AdsCountOnStart"));
	}

	[Theory]
	[InlineData("level3", 2, 1, true)]
	[InlineData("sModes", 2, 3, false)]
	public void RevMobShowsAFullscreenAdBetweenLevels(string level, int count, int countAfter, bool shown)
	{
		Application.loadedLevelName = level;
		PlayerPrefs.SetInt("FullscreenAdsCount", count);
		GameObject managers = Managers(false);
		PlayerLoop.Load();
		// 6.1 s is 305 frames of play before the message; the 10 frames that follow give any
		// coroutine it starts time to resume.
		PlayerLoop.Play(6.1f);
		managers.SendMessage("showFullscreenAd");
		PlayerLoop.Play(0.2f);
		Assert.Equal(shown, log.ToString().Contains(" shows "));
		Assert.Equal(countAfter, PlayerPrefs.GetInt("FullscreenAdsCount"));
	}

	/// <summary>
	/// The first phase buys no-ads before Load, and revMob is expected to be gone. The second phase
	/// buys after Start has run, and both messages must then show nothing and leave the count at 2.
	/// </summary>
	[Fact]
	public void NoAdsPurchaseShowsNothing()
	{
		EncryptedPlayerPrefs.SetInt("DONTSHOWADS", 1);
		Application.loadedLevelName = "START_large";
		PlayerPrefs.SetInt("AdsCountOnStart", 2);
		PlayerPrefs.SetInt("FullscreenAdsCount", 2);
		GameObject managers = Managers(false);
		PlayerLoop.Load();
		PlayerLoop.Play(7);
		Assert.Null(managers.GetComponent(typeof(revMob)));
		Assert.Equal(2, PlayerPrefs.GetInt("AdsCountOnStart"));

		EncryptedPlayerPrefs.SetInt("DONTSHOWADS", 0);
		// This Load destroys the first phase's behaviours, so only the new Managers object
		// receives the messages.
		managers = Managers(false);
		PlayerLoop.Load();
		PlayerLoop.Play(0.1f);
		EncryptedPlayerPrefs.SetInt("DONTSHOWADS", 1);
		log.GetStringBuilder().Clear();
		managers.SendMessage("showFullscreenAd");
		managers.SendMessage("showPopupAd");
		PlayerLoop.Play(0.2f);
		Assert.DoesNotContain(" shows ", log.ToString());
		Assert.Equal(2, PlayerPrefs.GetInt("FullscreenAdsCount"));
	}

	[Fact]
	public void RevMobShowsThePopupOnceStarted()
	{
		GameObject managers = Managers(false);
		PlayerLoop.Load();
		// No frame has run yet, so Start has not been called and nothing is expected to show.
		managers.SendMessage("showPopupAd");
		Assert.DoesNotContain("RevMob shows", log.ToString());
		PlayerLoop.Play(0.1f);
		managers.SendMessage("showPopupAd");
		// RevMob.Show sends AdDidReceive and then AdDisplayed; SendMessage logs each name before
		// the receiver logs its own line.
		Assert.Contains("RevMob shows Popup\nManagers.AdDidReceive\nAd did received\nManagers.AdDisplayed\nAd displayed", log.ToString());
	}

	[Theory]
	[InlineData(true, "AdColony shows video: YOUR_ADCOLONY_ZONE_ID\nOn Video Finished\nBGMusic plays")]
	[InlineData(false, "AdLooper shows interstitial")]
	public void RevMobFailureFallsBack(bool adColony, string logged)
	{
		// On IPhonePlayer the popup is expected to fail, and the fallback then depends on whether
		// MyAdColony is present.
		Application.platform = RuntimePlatform.IPhonePlayer;
		GameObject managers = Managers(adColony);
		PlayerLoop.Load();
		PlayerLoop.Play(0.1f);
		managers.SendMessage("showPopupAd");
		Assert.Contains("Managers.AdDidFail\nAd did not received\n", log.ToString());
		Assert.Contains(logged, log.ToString());
	}

	[Fact]
	public void AdBuddizEventsReachRevMobWhileItIsEnabled()
	{
		GameObject managers = Managers(false);
		PlayerLoop.Load();
		// AdBuddiz was never initialised, so showAd raises didFailToShowAd, which is expected to
		// lead to an AdLooper interstitial.
		AdBuddizBinding.showAd();
		Assert.Contains("AdLooper shows interstitial", log.ToString());
		// Destroy removes the component and calls OnDisable, after which the second failed showAd
		// must log nothing.
		UnityEngine.Object.Destroy(managers.GetComponent(typeof(revMob)));
		log.GetStringBuilder().Clear();
		AdBuddizBinding.showAd();
		Assert.Equal("", log.ToString());
	}

	[Fact]
	public void TutorialPushesTheBallAndPlaysAgain()
	{
		GameObject ball = new GameObject("Ball");
		ball.transform.position = new Vector3(-5, 1, 0);
		Rigidbody body = ball.AddComponent<Rigidbody>();
		pushBalltutorial tutorial = ball.AddComponent<pushBalltutorial>();
		tutorial.restart = Counter("Restart", 0.6f);
		tutorial.attempts = Counter("Attempts", 0.5f);
		tutorial.hand = Counter("Hand", 0.3f);
		tutorial.tapToContinue = Counter("TapToContinue", 0.2f);
		tutorial.fadeOut = Counter("FadeOut", 0.5f);
		tutorial.button = Counter("Button", 0.25f);
		tutorial.button.AddComponent<GUITexture>();
		tutorial.guiTextureForMouseDown = new GameObject("GUITextureForMouseDown");
		tutorial.buttonTexture = new Texture2D();
		tutorial.buttonTexturePressed = new Texture2D();
		PlayerLoop.Load();
		// The checks follow a cumulative timeline: at 1.5 s Restart is shown, at 3 s Attempts, at
		// 6 s the pressed button and the pushed ball, at 7.5 s the released button, at 15 s
		// TapToContinue, at 19 s FadeOut with the ball reset, and at 22 s Restart again.
		PlayerLoop.Play(1.5f);
		Assert.Equal(0.6f, tutorial.restart.transform.position.y);
		PlayerLoop.Play(1.5f);
		Assert.Equal(-30, tutorial.restart.transform.position.y);
		Assert.Equal(0.5f, tutorial.attempts.transform.position.y);
		PlayerLoop.Play(3);
		Assert.Same(tutorial.buttonTexturePressed, tutorial.button.guiTexture.texture);
		Assert.Equal(0.25f, tutorial.hand.transform.position.y);
		Assert.True(body.velocity.x >= 23);
		PlayerLoop.Play(1.5f);
		Assert.Same(tutorial.buttonTexture, tutorial.button.guiTexture.texture);
		Assert.Equal(-30, tutorial.button.transform.position.y);
		PlayerLoop.Play(7.5f);
		Assert.Equal(0.2f, tutorial.tapToContinue.transform.position.y);
		Assert.Contains("GUITextureForMouseDown.setReactOrNot", log.ToString());
		PlayerLoop.Play(4);
		Assert.Equal(0.5f, tutorial.fadeOut.transform.position.y);
		Assert.Equal(-5, ball.transform.position.x);
		Assert.Equal(0, body.velocity.x);
		PlayerLoop.Play(3);
		Assert.Equal(-30, tutorial.fadeOut.transform.position.y);
		Assert.Equal(0.6f, tutorial.restart.transform.position.y);
	}

	[Fact]
	public void CounterHidesAndShows()
	{
		GameObject counter = Counter("Counter", 0.4f);
		// SendMessage calls the components directly, so this works without Load on an object that
		// is not in the scene.
		counter.SendMessage("hide");
		Assert.Equal(-30, counter.transform.position.y);
		counter.SendMessage("show");
		Assert.Equal(0.4f, counter.transform.position.y);
	}

	[Theory]
	[InlineData("+10", 250, 0.6f, 1)]
	[InlineData("YOU ROCK!", 70, 0.2f, 2)]
	public void FloatingTextDriftsAndFades(string text, int fontSize, float x, float alpha)
	{
		GameObject score = new GameObject("Score");
		GUIText guiText = score.AddComponent<GUIText>();
		score.AddComponent<scaleCounter2D>();
		PlayerLoop.Load();
		score.SendMessage("flagStartScale", text);
		Assert.Equal(fontSize, guiText.fontSize);
		Assert.Equal(0.5f, score.transform.position.y);
		Assert.Equal(x, score.transform.position.x);
		Assert.Equal(alpha, guiText.material.color.a);
		PlayerLoop.Play(1);
		// One second is 50 frames, over which x grows by 0.3 and alpha falls by 0.6. Summing
		// floats step by step is inexact, so the comparison is to 3 decimal places.
		Assert.Equal(x + 0.3f, score.transform.position.x, 3);
		Assert.Equal(alpha - 0.6f, guiText.material.color.a, 3);
		score.SendMessage("flagStopScale");
		PlayerLoop.Play(1);
		Assert.Equal(-30, score.transform.position.y);
		Assert.Equal(x + 0.3f, score.transform.position.x, 3);
	}
}
