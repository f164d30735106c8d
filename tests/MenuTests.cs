/*
 * Drives the intro and main-menu scenes through PlayerLoop. Each test builds the menu with Menu,
 * on Linux or Android, then clicks screen points and checks three things: the entries GUI.screen
 * lists as drawn, which behaviours on the main camera are enabled, and the lines Debug.lines
 * recorded. Setting an AndroidJavaObject answer for isPurchased to true makes the menu treat every
 * item as owned. That changes what the gear button does and whether the ad runs. The EngineTest
 * constructor restores every static this relies on before each test.
 */
using UnityEngine;
using Xunit;

/// <summary>The intro and the main menu as the example builds them, clicked where the menu draws on 1280x720.</summary>
public class MenuTests : EngineTest
{
	/// <summary>
	/// Points on a 1280x720 screen. One point can hit different buttons depending on the panel
	/// shown. For example, next leaves the level picker for the gear panel, and next again starts
	/// the level.
	/// </summary>
	static readonly Vector2 play = new Vector2 (640, 210), shop = new Vector2 (640, 315), left = new Vector2 (280, 320), right = new Vector2 (1000, 320);
	static readonly Vector2 next = new Vector2 (840, 640), previous = new Vector2 (440, 640), shopBack = new Vector2 (640, 640);

	/// <summary>
	/// The platform is set before Register and Load so the menu's start sees it. The single Frame
	/// runs that start. Clearing Debug.lines afterwards leaves only lines caused by the test's own
	/// clicks and waits.
	/// </summary>
	static EL3D_GUI_MAIN_MENU Menu (bool android = false)
	{
		Application.platform = android ? RuntimePlatform.Android : RuntimePlatform.LinuxPlayer;
		Example.Register ();
		PlayerLoop.Load (1);
		PlayerLoop.Frame ();
		Debug.lines.Clear ();
		return GameObject.Find ("Menu").GetComponent<EL3D_GUI_MAIN_MENU> ();
	}

	/// <summary>
	/// All points are sent before one Frame runs, so a chain like play, right, next passes through
	/// several panels in one call.
	/// </summary>
	static void Click (params Vector2[] points)
	{
		foreach (var point in points)
			PlayerLoop.Click (point.x, point.y);
		PlayerLoop.Frame ();
	}

	/// <summary>
	/// A prefix match, so "Button play (540" finds the play button by its x position whatever the
	/// rest of its rectangle is.
	/// </summary>
	static bool Shows (string drawn)
	{
		return GUI.screen.Exists (l => l.StartsWith (drawn));
	}

	/// <summary>
	/// The index picks among the main camera's components of type T, in the order GetComponents
	/// returns them.
	/// </summary>
	static bool On<T> (int index) where T : Behaviour
	{
		return ((Behaviour)Camera.main.GetComponents (typeof(T)) [index]).enabled;
	}

	[Fact]
	public void IntroLoadsTheMenuAfterSevenToEightSeconds ()
	{
		Example.Register ();
		PlayerLoop.Load (0);
		// The scene change must fall between 7 and 8.1 seconds after loading the intro.
		PlayerLoop.Wait (7);
		Assert.Equal (0, Application.loadedLevel);
		PlayerLoop.Wait (1.1f);
		Assert.Equal (1, Application.loadedLevel);
	}

	[Fact]
	public void MenuStartPicksTheFontAndShowsTheAdAfterTwoSecondsUnlessAnItemIsOwned ()
	{
		// A 680-pixel-wide screen at start picks the small font. Width is put back to 1280 before
		// the second Menu call, which then picks the normal one.
		Screen.width = 680;
		var menu = Menu ();
		Screen.width = 1280;
		Assert.Equal ("myLittleFont", menu.customSkin.font.name);
		Assert.Equal ("myFont", Menu ().customSkin.font.name);

		Menu (true);
		const string ad = "com.example.googleplayplugin.playads.displayInterstitial()";
		// The ad line must appear between 1.9 and 2.1 seconds, and only on Android.
		PlayerLoop.Wait (1.9f);
		Assert.Equal (0, Count (ad));
		PlayerLoop.Wait (0.2f);
		Assert.Equal (1, Count (ad));

		AndroidJavaObject.answers ["com.example.googleplayplugin.playshop.isPurchased"] = true;
		Menu (true);
		// With the item owned, start marks available_cap and shows no ad at all.
		PlayerLoop.Wait (2.1f);
		Assert.True (GameSaveLoad.available_cap);
		Assert.Equal (0, Count (ad));
	}

	[Fact]
	public void LevelPickerArrowsScrollbarAndBack ()
	{
		Menu ();
		Click (play);
		// Opening the level picker enables the first mover and look-at on the camera and leaves
		// the second mover off.
		Assert.True (On<EL3D_LinearMoving> (0) && On<SmoothLookAt> (0) && !On<EL3D_LinearMoving> (1));
		Assert.True (Shows ("Label Level 1\nThe first run.") && Shows ("DrawTexture overview 1") && !Shows ("Button leftarrow"));
		Click (right);
		Assert.True (Shows ("Label Level 2\nThe second run.") && Shows ("DrawTexture overview 2"));
		Click (left);
		Assert.True (Shows ("Label Level 1"));
		// This point is on the level picker's scrollbar and jumps straight to the third level,
		// where the right arrow is gone.
		Click (new Vector2 (760, 125));
		Assert.True (Shows ("Label Level 3\nThe third run.") && !Shows ("Button rightarrow"));
		Click (previous);
		// Previous returns to the main menu and enables the camera's second mover.
		Assert.True (Shows ("Button play (540") && On<EL3D_LinearMoving> (1));
	}

	[Fact]
	public void GearTogglesOwnedItemsOrOpensTheShopAndPlayLoadsTheLevel ()
	{
		Menu (true);
		PlayerLoop.Wait (2);
		// Nothing is owned, so clicking the gear item opens the shop instead of equipping it.
		// stuff_nightvision stays false.
		Click (play, next, new Vector2 (630, 160));
		Assert.False (GameSaveLoad.stuff_nightvision);
		Assert.True (Shows ("Label <color=black><b>Nightvision"));
		Click (shopBack, play, right, next, next);
		// Picking level 2 loads scene 3, one more than the level's number. By then two
		// interstitial lines are logged.
		Assert.Equal (3, Application.loadedLevel);
		Assert.Equal (2, Count ("com.example.googleplayplugin.playads.displayInterstitial()"));

		AndroidJavaObject.answers ["com.example.googleplayplugin.playshop.isPurchased"] = true;
		Menu (true);
		// With the cap owned, the same gear panel toggles stuff_cap instead of opening the shop.
		Click (play, next, new Vector2 (630, 480));
		Assert.True (GameSaveLoad.stuff_cap);
		Click (previous);
		Assert.True (Shows ("Label Level 1"));
		Click (next, next);
		// Level 1 loads scene 2, and owning an item suppresses every ad.
		Assert.Equal (2, Application.loadedLevel);
		Assert.Equal (0, Count ("com.example.googleplayplugin.playads.displayInterstitial()"));
	}

	[Fact]
	public void ShopTourStepsThroughTheFourItemsAndBackStopsTheService ()
	{
		Menu (true);
		Click (shop);
		Assert.Contains ("com.example.googleplayplugin.playshop.startService()", Debug.lines);
		// The shop tour uses later camera components than the level picker: mover 2 and look-at 3
		// for the first item.
		Assert.True (On<EL3D_LinearMoving> (2) && On<SmoothLookAt> (3));
		Assert.True (Shows ("Label <color=black><b>Nightvision</b>\nSee in the dark.") && !Shows ("Button leftarrow"));
		Click (right, right, right);
		// Each item has its own look-at. Only the one for the item in view is on, and the last
		// item hides the right arrow.
		Assert.True (Shows ("Label <color=black><b>Gear Pack") && On<SmoothLookAt> (6) && !On<SmoothLookAt> (5) && !Shows ("Button rightarrow"));
		Click (left);
		Assert.True (Shows ("Label <color=black><b>Hat") && On<SmoothLookAt> (5) && !On<SmoothLookAt> (6));
		Click (shopBack);
		Assert.Contains ("com.example.googleplayplugin.playshop.stopService()", Debug.lines);
		// Leaving the shop stops the service and restores the main-menu camera.
		Assert.True (Shows ("Button play (540") && On<EL3D_LinearMoving> (1) && !On<SmoothLookAt> (5));
	}

	[Fact]
	public void ClickingTheItemInViewBuysItAndOwnedItemsAreHidden ()
	{
		var menu = Menu (true);
		PlayerLoop.Wait (2);
		Click (shop);
		PlayerLoop.Wait (1);
		// The centre click buys the item in view. isPurchased still answers false, so the item
		// stays visible.
		Click (new Vector2 (640, 360));
		Assert.Equal (new[] { "com.example.googleplayplugin.playshop.purchase(pg_nightvision)", "Warning: Click buy on pg_nightvision" }, Debug.lines.GetRange (Debug.lines.Count - 2, 2));
		Assert.True (menu.item [0].gameObject.activeSelf);

		AndroidJavaObject.answers ["com.example.googleplayplugin.playshop.isPurchased"] = true;
		// Once every purchase check answers true, no item object is active.
		Assert.DoesNotContain (Menu (true).item, i => i.gameObject.activeSelf);
	}

	[Fact]
	public void LeaderboardsAndAchievementsButtons ()
	{
		Menu ();
		Click (new Vector2 (640, 420), new Vector2 (640, 525));
		// Exact equality: each button logs its platform call then the click sound, and nothing
		// else.
		Assert.Equal (new[] { "Social.ShowLeaderboardUI", "Play btnClick", "Social.ShowAchievementsUI", "Play btnClick" }, Debug.lines);
	}

	[Fact]
	public void ControlButtonFlipsTiltAndJoystickForTheSled ()
	{
		Menu ();
		Click (new Vector2 (190, 510));
		// The flag lives in GameSaveLoad and outlives the scene, so the loaded level's sled reads
		// it at start.
		Assert.True (GameSaveLoad.joystickControl);
		Assert.True (Shows ("Button GUIJoystickCtrl"));
		PlayerLoop.Load (2);
		PlayerLoop.Frame ();
		Assert.True (GameObject.Find ("Sled").GetComponent<Joystick> ().enabled);
		Menu ();
		// A second click flips the flag back, and the sled's joystick stays off.
		Click (new Vector2 (190, 510));
		PlayerLoop.Load (2);
		PlayerLoop.Frame ();
		Assert.False (GameObject.Find ("Sled").GetComponent<Joystick> ().enabled);
	}

	[Fact]
	public void FacebookAndQuitButtons ()
	{
		Menu ();
		Click (new Vector2 (190, 610), new Vector2 (640, 630));
		// The link button logs OpenURL and the click sound before quit logs Quit, with no other
		// lines.
		Assert.Equal (new[] { "OpenURL https://social.example/pages/Extreme-Luging-3D", "Play btnClick", "Quit" }, Debug.lines);
	}

	[Fact]
	public void CreditsWindowOpensAndCloses ()
	{
		Menu ();
		Click (new Vector2 (190, 310));
		Assert.True (Shows ("Window Credits and News (850, 70, 400, 600)") && Shows ("Button play (540"));
		Click (new Vector2 (1035, 600));
		// The close button removes every window entry, not just this one.
		Assert.False (Shows ("Window"));
	}

	[Fact]
	public void OptionsPanelOpensAndBackReturns ()
	{
		Menu ();
		Click (new Vector2 (190, 410));
		// The options panel replaces the main buttons, so no play button is drawn.
		Assert.True (Shows ("Button back (440, 600") && !Shows ("Button play"));
		Click (new Vector2 (540, 630));
		Assert.True (Shows ("Button play (540"));
	}

	[Fact]
	public void ShopOpenedFromTheGearPanelStartsTheShopService ()
	{
		Menu (true);
		// The shop service also starts when the shop is reached from an unowned gear item.
		Click (play, next, new Vector2 (630, 320));
		Assert.Contains ("com.example.googleplayplugin.playshop.startService()", Debug.lines);
	}

	[Fact]
	public void ShopTourRestartsOnTheFirstItem ()
	{
		Menu ();
		// Leaving the shop on the second item and reopening it shows the first item and its
		// look-at again.
		Click (shop, right, shopBack, shop);
		Assert.True (Shows ("Label <color=black><b>Nightvision") && On<SmoothLookAt> (3));
	}
}
