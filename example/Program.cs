// The start: does Unity's part. It builds the scene that the scripts expect, with the inspector's values,
// and plays it: dotnet run --project example -- LEVEL WIDTH [resolution flags...]
using System;
using System.Linq;

using UnityEngine;

// args[0] becomes the loaded level before any behaviour wakes, so the scripts route from it;
// args[1] is the screen width. Both are required, or indexing args throws.
Application.loadedLevelName = args[0];
Screen.width = int.Parse(args[1]);
new GameObject("BGMusic").AddComponent<AudioSource>().Play();
new GameObject("mdManager").AddComponent<mdManager>();
new GameObject("BlackGUITexture").AddComponent<GUITexture>();
GameObject managers = new GameObject("Managers");
managers.AddComponent<revMob>();
MyAdColony adColony = managers.AddComponent<MyAdColony>();
resolution routing = new GameObject("resolution").AddComponent<resolution>();
// Each argument after the first two names a public field of resolution that is set to true; for
// example, "-- level3 800 LAGscreen loadSTART" sets two fields. A name that is not a field makes
// GetField return null, and SetValue then throws.
foreach (string flag in args.Skip(2))
{
	typeof(resolution).GetField(flag).SetValue(routing, true);
}
GameObject ball = new GameObject("Ball");
ball.AddComponent<Rigidbody>();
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
GameObject score = new GameObject("Score");
score.AddComponent<GUIText>();
score.AddComponent<scaleCounter2D>();

// Load takes only the objects created since the last Load, so the scene has to be complete before
// this call. Play(25) then runs round(25 / 0.02) = 1250 frames.
PlayerLoop.Load();
PlayerLoop.Play(25);
// These messages are sent after Play, once every behaviour's Start has run on the first frame.
managers.SendMessage("showFullscreenAd");
managers.SendMessage("showPopupAd");
adColony.PlayV4VCAd("YOUR_ADCOLONY_ZONE_ID", true, true);
score.SendMessage("flagStartScale", "YOU ROCK!");
// One more second (50 frames) lets the floating text drift before it is stopped.
PlayerLoop.Play(1);
score.SendMessage("flagStopScale");
Console.WriteLine("Ball " + ball.transform.position + ", Button " + tutorial.button.transform.position + ", Score " + score.transform.position);

// Each counter starts hidden at y = -30, and posY is the height that show moves it to.
static GameObject Counter(string name, float posY)
{
	GameObject counter = new GameObject(name);
	counter.AddComponent<scaleCounter>().posY = posY;
	counter.transform.position = new Vector3(0.5f, -30, 0);
	return counter;
}
