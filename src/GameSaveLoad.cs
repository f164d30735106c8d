using UnityEngine;
using System;

/// <summary>
/// The game's own state across scenes, and its bridge to the services: the shop goes through the
/// Android plugin (only on Android; elsewhere nothing is owned and shop calls do nothing),
/// leaderboards and achievements through Social.
/// </summary>
[Serializable]
public partial class GameSaveLoad
{
	public static bool available_nightvision;
	public static bool available_gasballoons;
	public static bool available_cap;
	public static bool stuff_nightvision;
	public static bool stuff_gasballoons;
	public static bool stuff_cap;
	public static bool joystickControl;
	public static int nbArms = 2;
	public static bool decap;

	public static void setDecap (bool value)
	{
		decap = value;
	}

	static AndroidJavaObject playshop ()
	{
		return Application.platform == RuntimePlatform.Android ? new AndroidJavaObject ("com.example.googleplayplugin.playshop") : null;
	}

	public static void startShopService ()
	{
		playshop ()?.Call ("startService");
	}

	public static void stopShopService ()
	{
		playshop ()?.Call ("stopService");
	}

	public static bool automaticItemPurchased (string id)
	{
		return playshop ()?.Call<bool> ("isPurchased", id) == true;
	}

	public static void purchaseAutomaticItem (string id)
	{
		playshop ()?.Call ("purchase", id);
	}

	public static void showLeaderboards ()
	{
		Social.ShowLeaderboardUI ();
	}

	public static void showAchievements ()
	{
		Social.ShowAchievementsUI ();
	}

	static void reportAchievement (string id)
	{
		Social.ReportProgress (id, 100, null);
	}

	public static void firstOne ()
	{
		reportAchievement ("firstOne");
	}

	public static void lastOne ()
	{
		reportAchievement ("lastOne");
	}

	public static void limbless ()
	{
		reportAchievement ("limbless");
	}

	public static void canon ()
	{
		reportAchievement ("canon");
	}
}
