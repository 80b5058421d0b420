// Stand-in for the channels' ad and login SDK, the Java class com.minigame.helper.SDKHelper that
// PlatformManager opens on Android. The channel and version code come from the settings
// SDK_CHANNEL_ID (0, Normal, by default) and SDK_VERSION_CODE (1 by default); each ad,
// login, toast and exit call is printed with its argument, and exitGame quits.
using System;
using UnityEngine;

namespace com.minigame.helper {

	public static class SDKHelper {
		public static int getChannelId () {
			return Setting ("SDK_CHANNEL_ID", 0);
		}

		public static int getVersionCode () {
			return Setting ("SDK_VERSION_CODE", 1);
		}

		public static bool getAdEnable () {
			return true;
		}

		public static void initAD () {
			Print ("initAD");
		}

		public static void login (string args) {
			Print ("login " + args);
		}

		public static void showInterstitial (string args) {
			Print ("showInterstitial " + args);
		}

		public static void showBanner (string id) {
			Print ("showBanner " + id);
		}

		public static void removeBannerAd () {
			Print ("removeBannerAd");
		}

		public static void removeInterstitialAd () {
			Print ("removeInterstitialAd");
		}

		public static void showToast (string msg) {
			Print ("showToast " + msg);
		}

		public static void exitGame () {
			Print ("exitGame");
			Application.Quit ();
		}

		static int Setting (string name, int defaultValue) {
			string value = Environment.GetEnvironmentVariable (name);
			return string.IsNullOrEmpty (value) ? defaultValue : int.Parse (value);
		}

		static void Print (string call) {
			Console.WriteLine ("SDK " + call);
		}
	}
}
