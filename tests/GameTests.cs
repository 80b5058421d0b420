/*
 * Plays the whole game through Program.Run as a player would and checks the text it prints: the
 * screen from show, "sound:" lines from the speaker and "SDK" lines from the ad SDK. Start resets
 * the environment and shared state, points Console at this test's writer and loads the levels, and
 * every scenario begins with it. Said returns only what a single action added to the output, so
 * each assertion sees just that action's effect. Tests run one at a time because they share the
 * engine's static state, the console, the PlayerPrefs file and environment variables.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Each test loads the game as the start does and plays it with a player's commands; it reads
// what the screen shows (the show command), what the speaker plays and what reaches the ad SDK.
public class GameTests {

	/// <summary>
	/// xUnit makes a new instance for each test, so this writer starts empty every time.
	/// </summary>
	StringWriter output = new StringWriter ();

	// A new install on a channel; with newInstall false, the same phone's next run.
	void Start (int channel = 0, bool newInstall = true, string configProxy = "http://127.0.0.1:1") {
		// Set before the levels load, so the SDK reads this channel; by default the config request
		// goes to port 1 on this machine, which the test of an unreachable config relies on.
		Environment.SetEnvironmentVariable ("SDK_CHANNEL_ID", channel.ToString ());
		Environment.SetEnvironmentVariable ("http_proxy", configProxy);
		if (newInstall) {
			// A new install wipes saved prefs, sets FirstGame and clears DataManager's private
			// static instance by reflection; with newInstall false, all three carry over, as on a
			// relaunch.
			PlayerPrefs.DeleteAll ();
			PlatformManager.FirstGame = true;
			typeof (DataManager).GetField ("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue (null, null);
		}
		// Reset here because DishWashing changes the rate partway through.
		Application.targetFrameRate = 30;
		Console.SetOut (output);
		// Loaded after the redirect so that start-up output, such as the SDK's initAD or login
		// line, is captured.
		Levels.Load ();
	}

	void Menu (int channel = 0) {
		Start (channel);
		Run ("wait 2");
	}

	string Said (Action action) {
		// Marks the current end of the captured text: if the writer holds 120 characters, the
		// result is everything written from index 120 on.
		int start = output.GetStringBuilder ().Length;
		action ();
		return output.ToString ().Substring (start);
	}

	string Run (params string[] commands) {
		return Said (() => Array.ForEach (commands, Program.Run));
	}

	string Show () {
		return Run ("show");
	}

	static string Top () {
		Transform canvas = GameObject.FindGameObjectWithTag ("Canvas").transform;
		// The last active child of the Canvas in sibling order, which is the one drawn on top.
		return canvas.Cast<Transform> ().Last (child => child.gameObject.activeSelf).name;
	}

	string Item (string sprite) {
		// Names the first grid item whose line shows this sprite in brackets, or returns an empty
		// string when none does.
		return Regex.Match (Show (), @"(GridItem\d+) \[" + sprite + @"\]").Groups [1].Value;
	}

	static int Count (string text, string part) {
		return Regex.Matches (text, Regex.Escape (part)).Count;
	}

	// The config server on this machine, reached through the http_proxy setting.
	static string Serve (string reply) {
		TcpListener listener = new TcpListener (IPAddress.Loopback, 0);
		listener.Start ();
		// Serves every connection on a background task: it reads request lines up to the blank
		// line, then answers 200 with the fixed reply and Connection: close.
		Task.Run (() => {
			while (true) {
				using (TcpClient client = listener.AcceptTcpClient ()) {
					StreamReader reader = new StreamReader (client.GetStream ());
					while (!string.IsNullOrEmpty (reader.ReadLine ())) {
					}
					byte[] body = Encoding.UTF8.GetBytes (reply);
					byte[] head = Encoding.ASCII.GetBytes ("HTTP/1.1 200 OK\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n");
					client.GetStream ().Write (head.Concat (body).ToArray ());
				}
			}
		});
		return "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port;
	}

	[Fact]
	public void StartShowsTheSplashThenTheMenuTwoSecondsLater () {
		Start ();
		// 1.9 seconds is 57 frames, still before the menu; the next 0.1 seconds, 3 frames, reaches
		// 60.
		Assert.Contains ("Splash", Run ("wait 1.9", "show"));
		Run ("wait 0.1");
		string screen = Show ();
		Assert.DoesNotContain ("Splash", screen);
		Assert.StartsWith ("PlatformManager", screen);
		Assert.Equal ("MainMenuScreen", Top ());
	}

	[Theory]
	[InlineData (1, "oppo", "SDK initAD")]
	[InlineData (5, "huawei", "SDK login YOUR_APP_ID_YOUR_TOKEN_YOUR_CP_ID_YOUR_CP_PRIVATE_KEY_YOUR_HW_PUBLIC_KEY")]
	public void ChannelPicksThePlatform (int channel, string name, string call) {
		Start (channel);
		Assert.Equal (name, PlatformManager.Instance.GetChannel ());
		Assert.Contains (call, output.ToString ());
	}

	[Fact]
	public void ConfigShowsTheOpeningAdOnceUnlessTheVersionIsInReview () {
		Environment.SetEnvironmentVariable ("SDK_VERSION_CODE", "7");
		// Version code 7 equals the config's version with the check on, so no ad shows; at 6, or
		// with the check off, the ad shows once, and a relaunch of the same install shows none.
		Start (1, true, Serve ("{\"oppo_check\":true,\"oppo_version_code\":7}"));
		Assert.DoesNotContain ("showInterstitial", Run ("wait 1"));
		Start (1, true, Serve ("{\"oppo_check\":true,\"oppo_version_code\":6}"));
		Assert.Equal (1, Count (Run ("wait 1"), "SDK showInterstitial 1_48098_0_0_0"));
		string noCheck = Serve ("{\"oppo_check\":false,\"oppo_version_code\":7}");
		Start (1, true, noCheck);
		Assert.Equal (1, Count (Run ("wait 1"), "SDK showInterstitial 1_48098_0_0_0"));
		Start (1, false, noCheck);
		Assert.DoesNotContain ("showInterstitial", Run ("wait 1"));
		// Cleared so that later tests get the SDK's default version code of 1.
		Environment.SetEnvironmentVariable ("SDK_VERSION_CODE", null);
	}

	[Fact]
	public void ConfigThatCannotBeHadShowsNoAd () {
		Start (1, true, Serve ("<html>busy</html>"));
		Assert.DoesNotContain ("showInterstitial", Run ("wait 1"));
		Start (1);
		string log = Run ("wait 2");
		Assert.DoesNotContain ("showInterstitial", log);
		Assert.Equal (1, Count (log, "Can't get json content from server"));
	}

	[Fact]
	public void AdPositionsPickTheirIds () {
		Start (1);
		// Indexed by position: for example, position 2 expects 2_48093_0_0_0, with 0_0_0 marking a
		// plain interstitial.
		string[] interstitials = { "48098", "48098", "48093", "48094", "48098", "48095" };
		for (int pos = 0; pos < interstitials.Length; pos++) {
			string call = Said (() => PlatformManager.Instance.ShowInterstitial (pos));
			Assert.Contains ("SDK showInterstitial " + pos + "_" + interstitials [pos] + "_0_0_0", call);
		}
		string[] videos = { "48089", "48091", "48089", "48092", "48090" };
		for (int pos = 0; pos < videos.Length; pos++) {
			string call = Said (() => PlatformManager.Instance.ShowVideoReward (pos, "9", 2));
			// For a video, the tail becomes 1 and then the two extra arguments; position 1 gives
			// 1_48091_1_9_2.
			Assert.Contains ("SDK showInterstitial " + pos + "_" + videos [pos] + "_1_9_2", call);
		}
		Start (2);
		Assert.Contains ("SDK showBanner 42483", Said (() => PlatformManager.Instance.ShowBanner ()));
	}

	[Theory]
	[InlineData (1)]
	[InlineData (2)]
	public void BackKeyExitsOnAChannelWithExit (int channel) {
		Start (channel);
		Assert.Contains ("SDK exitGame", Run ("key Escape"));
		Assert.False (Engine.running);
	}

	[Fact]
	public void BackKeyOnAChannelWithoutExitBringsTheMenuBack () {
		Menu (4);
		string said = Run ("click PlayButton", "key Escape");
		Assert.DoesNotContain ("exitGame", said);
		Assert.True (Engine.running);
		Assert.Equal ("MainMenuScreen", Top ());
	}

	[Fact]
	public void TheThirtiethCountedTapShowsAnInterstitial () {
		Menu (1);
		Assert.DoesNotContain ("showInterstitial", Run (Enumerable.Repeat ("tap", 28).ToArray ()));
		Assert.Contains ("SDK showInterstitial 0_48098_0_0_0", Run ("tap"));
	}

	[Fact]
	public void MainMenu () {
		Menu ();
		Assert.Contains ("sound: MoreFunSound", Run ("click MoreGamesButton"));
		Assert.Contains ("sound: LoveYouSound", Run ("click FeedbackButton"));
		Run ("click PlayButton");
		Assert.Equal ("ModeSelectionScreen", Top ());
		Menu ();
		Run ("click QuitButton");
		Assert.False (Engine.running);
	}

	[Theory]
	[InlineData ("DressUpButton", "DressUpScreen")]
	[InlineData ("DishWasingButton", "DishWashingScreen")]
	public void ModeSelectionOpensAScreen (string button, string screen) {
		Menu ();
		Run ("click PlayButton", "click " + button);
		Assert.Equal (screen, Top ());
		// The old screen remains 57 frames after the click and is gone by frame 63.
		Assert.Contains ("ModeSelectionScreen", Run ("wait 1.9", "show"));
		Assert.DoesNotContain ("ModeSelectionScreen", Run ("wait 0.2", "show"));
	}

	[Fact]
	public void PaintingIsNotInThisBuild () {
		Menu ();
		Assert.Contains ("Error: Level 3 couldn't be loaded", Run ("click PlayButton", "click PaintingButton"));
	}

	[Fact]
	public void DressUp () {
		Menu ();
		Assert.Contains ("sound: ColorOfMyEyes", Run ("click PlayButton", "click DressUpButton", "wait 2"));
		Assert.Contains ("[Eyes6]", Show ());
		Assert.Contains ("sound: ChooseADress", Run ("click DressButton"));
		Assert.Contains ("[Dress10]", Show ());

		string[] types = { "Dress", "Eyes", "Glasses", "Hairs", "Shoes" };
		foreach (string type in types) {
			Assert.DoesNotContain ("ForwardButton", Show ());
			Run ("click " + type + "Button");
			Run ("click " + Item (type + "2"));
			Assert.Contains (type + " [" + type + "2]", Show ());
		}
		Assert.Contains ("ForwardButton", Show ());

		Run ("click ForwardButton");
		Assert.Equal ("ModeSelectionScreen", Top ());
		string modes = Run ("wait 2.1", "show");
		Assert.DoesNotContain ("DressUpScreen", modes);
		foreach (string type in types) {
			Assert.Contains (type + " [" + type + "2]", modes);
		}
		Assert.Equal (1, new DataManager ().shoes);

		Run ("click DressUpButton", "wait 2", "click DressButton");
		Run ("click " + Item ("Dress5"));
		Assert.Contains ("Dress [Dress5]", Show ());
		Run ("click DressUpReplayButton");
		Assert.Contains ("Dress [Dress2]", Show ());

		Assert.DoesNotContain ("DressUpPaintingButton", Show ());
		// 8 more seconds is 240 frames at 30 a second.
		Assert.Contains ("DressUpPaintingButton", Run ("wait 8", "show"));
	}

	[Fact]
	public void DishWashing () {
		Menu ();
		Run ("click PlayButton", "click DishWasingButton", "wait 3");
		Assert.Contains ("sound: AppearFromWaterSound", Run ("tap", "wait 2"));
		Assert.Contains ("Minutes \"39\"", Show ());
		Assert.Contains ("Face [WeepingFace]", Show ());

		Run ("drag Dirt 1");
		Assert.Contains ("Face [SmilingFace]", Show ());
		Assert.Contains ("Score \"0\"", Show ());
		Run ("drag Dirt 2.5");
		Assert.Contains ("Face [LaughingFace]", Show ());
		Assert.Contains ("Score \"1\"", Show ());
		Assert.Contains ("sound: AppearFromWaterSound", Run ("wait 1"));
		Assert.Contains ("Face [WeepingFace]", Show ());

		string gameOver = Run ("wait 50", "show");
		Assert.Contains ("\"Score : 1\"", gameOver);
		Assert.Contains ("\"Best Score : 1\"", gameOver);

		Run ("click PlayAgainButton", "wait 3");
		Assert.Contains ("TapToContinue", Show ());
		// At 60 frames a second, deltaTime halves and wait 11 runs 660 frames, still 11 seconds of
		// game time, so the timer must count time and not frames.
		Application.targetFrameRate = 60;
		Assert.Contains ("Minutes \"31\"", Run ("tap", "wait 11", "show"));
		Application.targetFrameRate = 30;
		gameOver = Run ("wait 40", "show");
		Assert.Contains ("\"Score : 0\"", gameOver);
		Assert.Contains ("\"Best Score : 1\"", gameOver);

		Run ("click DishWashingHomeButton", "wait 3");
		Assert.Equal ("ModeSelectionScreen", Top ());
	}

	[Fact]
	public void SettingsButtonOpensAndClosesTheMenu () {
		Menu ();
		// Closing removes the position suffix, meaning the button rounds back to (0, 0) or is
		// hidden.
		Assert.Contains ("SettingsHomeButton at (0, -200)", Run ("click SettingsButton", "wait 1", "show"));
		Assert.DoesNotContain ("SettingsHomeButton at", Run ("click SettingsButton", "wait 1", "show"));
	}

	[Theory]
	[InlineData ("SoundToggle")]
	[InlineData ("SettingsSoundToggle")]
	[InlineData ("SoundButton")]
	public void MutingIsKeptForTheNextRun (string toggle) {
		Menu ();
		Assert.Contains ("sound: MoreFunSound", Run ("click MoreGamesButton"));
		Run ("click " + toggle);
		Assert.DoesNotContain ("sound:", Run ("click MoreGamesButton"));
		// The prefs file is kept, so the mute must be restored from saved data.
		Start (0, false);
		Run ("wait 2");
		Assert.DoesNotContain ("sound:", Run ("click MoreGamesButton"));
	}

	[Fact]
	public void UnlockDialogueShowsTheItemAndClosesAfterItsTween () {
		Menu ();
		UnlockItemDialgoue.show (new Sprite { name = "Eyes5" });
		Run ("wait 1.5");
		Assert.Equal ("UnlockItemDialogue", Top ());
		Assert.Contains ("UnlockItemImage [Eyes5]", Show ());
		// The dialogue is still on top 0.5 seconds after the click and gone one second later, when
		// its tween ends.
		Run ("click WatchVideoButton", "wait 0.5");
		Assert.Equal ("UnlockItemDialogue", Top ());
		Run ("wait 1");
		Assert.NotEqual ("UnlockItemDialogue", Top ());
	}
}
