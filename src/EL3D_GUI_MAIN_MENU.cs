/*
 * Runs the main menu as a set of screens chosen by private bool flags, which OnGUI checks on every
 * call in the order main menu, stuff, shop, level select, options, so the first true flag wins.
 * Button handlers flip these flags and move the camera by enabling one EL3D_LinearMoving path and
 * one SmoothLookAt target among the components on mainCamera, picked by index. updateAvailability
 * reads purchase state into static GameSaveLoad flags, and those flags gate the gear toggles and
 * the Android interstitial ad. Every rectangle is laid out for a 1280x720 reference and scaled
 * with integer arithmetic.
 */
using System;
using UnityEngine;

[Serializable]
public class EL3D_GUI_MAIN_MENU : MonoBehaviour
{
	public virtual void updateAvailability()
	{
		// Each flag is refreshed from the purchase store here. Start calls this, and so does
		// enableLinearMoving1 when Play is pressed, so the gear screen and the ad checks see
		// current ownership.
		GameSaveLoad.available_nightvision = GameSaveLoad.automaticItemPurchased("pg_nightvision");
		GameSaveLoad.available_gasballoons = GameSaveLoad.automaticItemPurchased("pg_gasballoons");
		GameSaveLoad.available_cap = GameSaveLoad.automaticItemPurchased("pg_cap");
		Debug.LogWarning("Available pg_nightvision " + GameSaveLoad.available_nightvision + " pg_gasballoons " + GameSaveLoad.available_gasballoons + " pg_cap " + GameSaveLoad.available_cap);
	}

	public virtual void Start()
	{
		TextStyle.normal.textColor = Color.white;
		// Screens 680 pixels wide or narrower get the small font for both the label style and the
		// skin, so all GUI text shrinks together.
		if (Screen.width <= 680)
		{
			TextStyle.font = myLittleFont;
			customSkin.font = myLittleFont;
		}
		else
		{
			TextStyle.font = myFont;
			customSkin.font = myFont;
		}
		TextStyle.alignment = TextAnchor.UpperCenter;
		if (Application.platform == RuntimePlatform.Android)
			Invoke("LaunchAd", 2);
		this.updateAvailability();
	}

	public virtual void LaunchAd()
	{
		// The ad is shown only when none of the three items is owned. jo is created only here, so
		// on other platforms or for owners it stays null, and the stuff screen's Play button then
		// skips its ad too.
		if (!GameSaveLoad.available_nightvision && !GameSaveLoad.available_gasballoons && !GameSaveLoad.available_cap)
		{
			jo = new AndroidJavaObject("com.example.googleplayplugin.playads");
			jo.Call("displayInterstitial");
		}
	}

	public virtual void enableLinearMoving1()
	{
		// The camera carries several components of each type, and these indices select them by
		// their order on mainCamera, so reordering the components changes which path runs. Index 0
		// is the path and look target for level selection.
		EL3D_LinearMoving linearMoving = (EL3D_LinearMoving)mainCamera.GetComponents(typeof(EL3D_LinearMoving))[0];
		linearMoving.enabled = true;
		SmoothLookAt sla = (SmoothLookAt)mainCamera.GetComponents(typeof(SmoothLookAt))[0];
		sla.enabled = true;
		linearMoving = (EL3D_LinearMoving)mainCamera.GetComponents(typeof(EL3D_LinearMoving))[1];
		linearMoving.enabled = false;
		sla = (SmoothLookAt)mainCamera.GetComponents(typeof(SmoothLookAt))[1];
		sla.enabled = false;
		linearMoving = (EL3D_LinearMoving)mainCamera.GetComponents(typeof(EL3D_LinearMoving))[2];
		linearMoving.enabled = false;
		sla = (SmoothLookAt)mainCamera.GetComponents(typeof(SmoothLookAt))[2];
		sla.enabled = false;
		// Availability is reloaded on the way to level selection so the gear toggles reached next
		// use fresh purchase flags.
		this.updateAvailability();
	}

	public virtual void enableLinearMoving2()
	{
		// This is the camera state the Back buttons of the shop, level and options screens return
		// to. It also disables shop look targets 3 to 6, so mainCamera needs at least three
		// EL3D_LinearMoving and seven SmoothLookAt components or the indexing throws.
		EL3D_LinearMoving linearMoving = (EL3D_LinearMoving)mainCamera.GetComponents(typeof(EL3D_LinearMoving))[1];
		linearMoving.enabled = true;
		SmoothLookAt sla = (SmoothLookAt)mainCamera.GetComponents(typeof(SmoothLookAt))[1];
		sla.enabled = true;
		linearMoving = (EL3D_LinearMoving)mainCamera.GetComponents(typeof(EL3D_LinearMoving))[0];
		linearMoving.enabled = false;
		sla = (SmoothLookAt)mainCamera.GetComponents(typeof(SmoothLookAt))[0];
		sla.enabled = false;
		linearMoving = (EL3D_LinearMoving)mainCamera.GetComponents(typeof(EL3D_LinearMoving))[2];
		linearMoving.enabled = false;
		sla = (SmoothLookAt)mainCamera.GetComponents(typeof(SmoothLookAt))[2];
		sla.enabled = false;
		sla = (SmoothLookAt)mainCamera.GetComponents(typeof(SmoothLookAt))[3];
		sla.enabled = false;
		sla = (SmoothLookAt)mainCamera.GetComponents(typeof(SmoothLookAt))[4];
		sla.enabled = false;
		sla = (SmoothLookAt)mainCamera.GetComponents(typeof(SmoothLookAt))[5];
		sla.enabled = false;
		sla = (SmoothLookAt)mainCamera.GetComponents(typeof(SmoothLookAt))[6];
		sla.enabled = false;
	}

	/// <summary>
	/// Path 2 is the shop tour and starts on look target 3, so currentComponentSmoothLook is reset
	/// to 3 to match.
	/// </summary>
	public virtual void enableLinearMoving3()
	{
		EL3D_LinearMoving linearMoving = (EL3D_LinearMoving)mainCamera.GetComponents(typeof(EL3D_LinearMoving))[2];
		linearMoving.enabled = true;
		SmoothLookAt sla = (SmoothLookAt)mainCamera.GetComponents(typeof(SmoothLookAt))[3];
		sla.enabled = true;
		sla = (SmoothLookAt)mainCamera.GetComponents(typeof(SmoothLookAt))[2];
		sla.enabled = false;
		linearMoving = (EL3D_LinearMoving)mainCamera.GetComponents(typeof(EL3D_LinearMoving))[1];
		linearMoving.enabled = false;
		sla = (SmoothLookAt)mainCamera.GetComponents(typeof(SmoothLookAt))[1];
		sla.enabled = false;
		linearMoving = (EL3D_LinearMoving)mainCamera.GetComponents(typeof(EL3D_LinearMoving))[0];
		linearMoving.enabled = false;
		sla = (SmoothLookAt)mainCamera.GetComponents(typeof(SmoothLookAt))[0];
		sla.enabled = false;
		// In the shop this index runs from 3 to 6 and selects item[currentComponentSmoothLook -
		// 3], so target 3 shows item 0.
		currentComponentSmoothLook = 3;
	}

	/// <summary>
	/// Called from a gear toggle when the item is not owned. Calling enableLinearMoving2 first
	/// clears all shop look targets, then enableLinearMoving3 turns on target 3. Like the Shop
	/// button, it starts the shop service.
	/// </summary>
	public virtual void redirectToShop()
	{
		this.enableLinearMoving2();
		this.enableLinearMoving3();
		// Clearing stuffdisplayed matters because OnGUI tests it before shopdisplayed; if it
		// stayed true, the shop would never be drawn when reached from the gear screen.
		levelsdisplayed = false;
		mainmenudisplayed = false;
		creditsdisplayed = false;
		stuffdisplayed = false;
		shopdisplayed = true;
		GameSaveLoad.startShopService();
	}

	public virtual void OnGUI()
	{
		GUI.skin = customSkin;
		if (mainmenudisplayed)
		{
			// The logo box keeps the texture's width scaled to the screen and centres it
			// horizontally.
			GUI.Box(new Rect((Screen.width / 2 - logo.width * Screen.width / 1280 / 2), (20 * Screen.height / 720), (logo.width * Screen.width / 1280), (670 * Screen.height / 720)), logo);
			// Worked layout on a 1920x1080 screen: the 200-wide button becomes 200*1920/1280 = 300
			// and sits at 960 - 150 = 810. The divisions are integer, so odd results round down.
			if (GUI.Button(new Rect((Screen.width / 2 - 200 * Screen.width / 1280 / 2), (180 * Screen.height / 720), (200 * Screen.width / 1280), (60 * Screen.height / 720)), play))
			{
				this.audio.PlayOneShot(btnClick);
				this.enableLinearMoving1();
				levelsdisplayed = true;
				mainmenudisplayed = false;
				creditsdisplayed = false;
				logindisplayed = false;
				shopdisplayed = false;
			}
			if (GUI.Button(new Rect((Screen.width / 2 - 200 * Screen.width / 1280 / 2), (285 * Screen.height / 720), (200 * Screen.width / 1280), (60 * Screen.height / 720)), "Shop"))
			{
				this.audio.PlayOneShot(btnClick);
				this.enableLinearMoving3();
				levelsdisplayed = false;
				mainmenudisplayed = false;
				creditsdisplayed = false;
				logindisplayed = false;
				shopdisplayed = true;
				// startShopService here is paired with stopShopService in the shop's Back button.
				GameSaveLoad.startShopService();
			}
			if (GUI.Button(new Rect((Screen.width / 2 - 200 * Screen.width / 1280 / 2), (390 * Screen.height / 720), (200 * Screen.width / 1280), (60 * Screen.height / 720)), GUILeaderboard))
			{
				GameSaveLoad.showLeaderboards();
				this.audio.PlayOneShot(btnClick);
			}
			if (GUI.Button(new Rect((Screen.width / 2 - 200 * Screen.width / 1280 / 2), (495 * Screen.height / 720), (200 * Screen.width / 1280), (60 * Screen.height / 720)), GUIAccount))
			{
				GameSaveLoad.showAchievements();
				this.audio.PlayOneShot(btnClick);
			}
			if (GUI.Button(new Rect((Screen.width / 2 - 200 * Screen.width / 1280 / 2), (600 * Screen.height / 720), (200 * Screen.width / 1280), (60 * Screen.height / 720)), quit))
			{
				this.audio.PlayOneShot(btnClick);
				Application.Quit();
			}
			if (GUI.Button(new Rect((40 * Screen.width / 1280), (280 * Screen.height / 720), (300 * Screen.width / 1280), (60 * Screen.height / 720)), credits))
			{
				this.audio.PlayOneShot(btnClick);
				// Credits sets only its own flag, so the credits window opens on top of the main
				// menu, which is still drawn, rather than replacing it.
				creditsdisplayed = true;
			}
			if (GUI.Button(new Rect((40 * Screen.width / 1280), (380 * Screen.height / 720), (300 * Screen.width / 1280), (60 * Screen.height / 720)), options))
			{
				this.audio.PlayOneShot(btnClick);
				mainmenudisplayed = false;
				creditsdisplayed = false;
				optionsdisplayed = true;
			}
			// The button shows the tilt texture while joystickControl is false and the joystick
			// texture while it is true, and each click flips that shared static flag.
			if (GUI.Button(new Rect((40 * Screen.width / 1280), (480 * Screen.height / 720), (300 * Screen.width / 1280), (60 * Screen.height / 720)), ((!GameSaveLoad.joystickControl) ? GUITiltCtrl : GUIJoystickCtrl)))
			{
				GameSaveLoad.joystickControl = !GameSaveLoad.joystickControl;
			}
			if (GUI.Button(new Rect((40 * Screen.width / 1280), (580 * Screen.height / 720), (300 * Screen.width / 1280), (60 * Screen.height / 720)), GUIFacebook))
			{
				Application.OpenURL("https://social.example/pages/Extreme-Luging-3D");
			}
			if (creditsdisplayed)
			{
				// The window uses id 0 with DoCredits as its callback, and it is drawn only while
				// both the main menu and credits flags are set.
				GUI.Window(0, new Rect((850 * Screen.width / 1280), (70 * Screen.height / 720), (400 * Screen.width / 1280), (600 * Screen.height / 720)), this.DoCredits, "Credits and News");
			}
		}
		else if (stuffdisplayed)
		{
			GUI.Box(new Rect((230 * Screen.width / 1280), (20 * Screen.height / 720), (820 * Screen.width / 1280), (680 * Screen.height / 720)), "Choose your stuff");
			// The view rectangle scales with the screen, but the content rectangle is a fixed
			// 1024x768, so the scrolling range depends on screen size.
			scrollPosition = GUI.BeginScrollView(new Rect((230 * Screen.width / 1280), (20 * Screen.height / 720), (820 * Screen.width / 1280), (550 * Screen.height / 720)), scrollPosition, new Rect(0, 0, 1024, 768));
			// GUI.Toggle returns the value after this event, and that value differs from the
			// stored flag only on the call where the player clicked.
			bool nightvisionToggle = GUI.Toggle(new Rect((200 * Screen.width / 1280), (80 * Screen.height / 720), (400 * Screen.width / 1280), (128 * Screen.height / 720)), GameSaveLoad.stuff_nightvision, "Nightvision");
			if (nightvisionToggle != GameSaveLoad.stuff_nightvision)
			{
				if (nightvisionToggle)
				{
					Debug.Log("Toggle was enabled");
				}
				else
				{
					Debug.Log("Toggle was disabled");
				}
				if (GameSaveLoad.available_nightvision)
				{
					GameSaveLoad.stuff_nightvision = nightvisionToggle;
				}
				else
				{
					// For an unowned item the stored flag is left unchanged, so the toggle is
					// drawn as before on the next call and the player is taken to the shop
					// instead.
					this.redirectToShop();
				}
			}
			bool gasballoonsToggle = GUI.Toggle(new Rect((200 * Screen.width / 1280), (240 * Screen.height / 720), (400 * Screen.width / 1280), (128 * Screen.height / 720)), GameSaveLoad.stuff_gasballoons, "Gas Balloon");
			if (gasballoonsToggle != GameSaveLoad.stuff_gasballoons)
			{
				if (gasballoonsToggle)
				{
					Debug.Log("Toggle was enabled");
				}
				else
				{
					Debug.Log("Toggle was disabled");
				}
				if (GameSaveLoad.available_gasballoons)
				{
					GameSaveLoad.stuff_gasballoons = gasballoonsToggle;
				}
				else
				{
					this.redirectToShop();
				}
			}
			bool capToggle = GUI.Toggle(new Rect((200 * Screen.width / 1280), (400 * Screen.height / 720), (400 * Screen.width / 1280), (128 * Screen.height / 720)), GameSaveLoad.stuff_cap, "Hat");
			if (capToggle != GameSaveLoad.stuff_cap)
			{
				if (capToggle)
				{
					Debug.Log("Toggle was enabled");
				}
				else
				{
					Debug.Log("Toggle was disabled");
				}
				if (GameSaveLoad.available_cap)
				{
					GameSaveLoad.stuff_cap = capToggle;
				}
				else
				{
					this.redirectToShop();
				}
			}
			GUI.EndScrollView();
			// The doubled minus places Play right of centre. At a width of 1280, x = 640 + 200 -
			// 100 = 740, mirroring Back at 640 - 200 - 100 = 340.
			if (GUI.Button(new Rect((Screen.width / 2 - -400 * Screen.width / 1280 / 2 - 100 * Screen.width / 1280), (610 * Screen.height / 720), (200 * Screen.width / 1280), (60 * Screen.height / 720)), play))
			{
				this.audio.PlayOneShot(btnClick);
				// This reuses the object made in LaunchAd and applies the same rule that none of
				// the three items is owned, checked again against current flags.
				if (jo != null && !GameSaveLoad.available_nightvision && !GameSaveLoad.available_gasballoons && !GameSaveLoad.available_cap)
				{
					jo.Call("displayInterstitial");
				}
				// levelSelected was set by the level screen's Play button and holds a scene index.
				Application.LoadLevel(levelSelected);
			}
			if (GUI.Button(new Rect((Screen.width / 2 - 400 * Screen.width / 1280 / 2 - 100 * Screen.width / 1280), (610 * Screen.height / 720), (200 * Screen.width / 1280), (60 * Screen.height / 720)), back))
			{
				levelsdisplayed = true;
				stuffdisplayed = false;
				this.audio.PlayOneShot(btnClick);
			}
		}
		else if (shopdisplayed)
		{
			// The arrow guards below keep currentComponentSmoothLook within 3 to 6, so item must
			// hold at least four entries. The text uses rich-text tags for colour and bold.
			GUI.Label(new Rect((Screen.width / 2 - 450 * Screen.width / 1280 / 2), (90 * Screen.height / 720), (500 * Screen.width / 1280), (200 * Screen.height / 720)), "<color=black><b>" + item[currentComponentSmoothLook - 3].PRODUCT_NAME_EN + "</b>\n" + item[currentComponentSmoothLook - 3].PRODUCT_DESC_EN + "</color>");
			SmoothLookAt sla = null;
			if (GUI.Button(new Rect((Screen.width / 2 - 200 * Screen.width / 1280 / 2), (610 * Screen.height / 720), (200 * Screen.width / 1280), (60 * Screen.height / 720)), back))
			{
				shopdisplayed = false;
				levelsdisplayed = false;
				logindisplayed = false;
				mainmenudisplayed = true;
				this.enableLinearMoving2();
				this.audio.PlayOneShot(btnClick);
				// Back returns the camera to path 1 and stops the shop service started on entry.
				GameSaveLoad.stopShopService();
			}
			if (currentComponentSmoothLook > 3 && GUI.Button(new Rect((Screen.width / 2 - 820 * Screen.width / 1280 / 2), (280 * Screen.height / 720), (100 * Screen.width / 1280), (80 * Screen.height / 720)), leftarrow))
			{
				// The index changes first, so the old target sits at currentComponentSmoothLook +
				// 1. For example, stepping from 5 to 4 disables target 5 and enables target 4.
				currentComponentSmoothLook--;
				sla = (SmoothLookAt)mainCamera.GetComponents(typeof(SmoothLookAt))[currentComponentSmoothLook + 1];
				sla.enabled = false;
				sla = (SmoothLookAt)mainCamera.GetComponents(typeof(SmoothLookAt))[currentComponentSmoothLook];
				sla.enabled = true;
				this.audio.PlayOneShot(btnClick);
			}
			// This guard caps the index at 6, the last shop look target.
			if (currentComponentSmoothLook < 6 && GUI.Button(new Rect((Screen.width / 2 + 620 * Screen.width / 1280 / 2), (280 * Screen.height / 720), (100 * Screen.width / 1280), (80 * Screen.height / 720)), rightarrow))
			{
				currentComponentSmoothLook++;
				sla = (SmoothLookAt)mainCamera.GetComponents(typeof(SmoothLookAt))[currentComponentSmoothLook - 1];
				sla.enabled = false;
				sla = (SmoothLookAt)mainCamera.GetComponents(typeof(SmoothLookAt))[currentComponentSmoothLook];
				sla.enabled = true;
				this.audio.PlayOneShot(btnClick);
			}
		}
		else if (levelsdisplayed)
		{
			GUI.Box(new Rect((230 * Screen.width / 1280), (20 * Screen.height / 720), (820 * Screen.width / 1280), (680 * Screen.height / 720)), GUIChooseLevel);
			// The rounded scrollbar value is the level index into both lvlOverview and lvlDesc.
			// The scrollbar's range ends at Application.levelCount - 2 with a thumb size of 1.
			GUI.DrawTexture(new Rect((280 * Screen.width / 1280), (130 * Screen.height / 720), (720 * Screen.width / 1280), (470 * Screen.height / 720)), lvlOverview[Mathf.RoundToInt(hScrollbarValue)], ScaleMode.ScaleAndCrop, true);
			hScrollbarValue = GUI.HorizontalScrollbar(new Rect((280 * Screen.width / 1280), (100 * Screen.height / 720), (720 * Screen.width / 1280), (50 * Screen.height / 720)), hScrollbarValue, 1.0F, 0.0F, Application.levelCount - 2);
			// The label shows the index plus 1, so index 0 reads as Level 1.
			GUI.Label(new Rect((Screen.width / 2 - 450 * Screen.width / 1280 / 2), (140 * Screen.height / 720), (500 * Screen.width / 1280), (200 * Screen.height / 720)), "Level " + Mathf.RoundToInt(hScrollbarValue + 1) + "\n" + lvlDesc[Mathf.RoundToInt(hScrollbarValue)]);
			if (Mathf.RoundToInt(hScrollbarValue) > 0 && GUI.Button(new Rect((Screen.width / 2 - 820 * Screen.width / 1280 / 2), (280 * Screen.height / 720), (100 * Screen.width / 1280), (80 * Screen.height / 720)), leftarrow))
			{
				hScrollbarValue -= 1;
				this.audio.PlayOneShot(btnClick);
			}
			// The right arrow stops at index levelCount - 3; with 7 scenes, indices run from 0 to
			// 4.
			if (Mathf.RoundToInt(hScrollbarValue) < (Application.levelCount - 3) && GUI.Button(new Rect((Screen.width / 2 + 620 * Screen.width / 1280 / 2), (280 * Screen.height / 720), (100 * Screen.width / 1280), (80 * Screen.height / 720)), rightarrow))
			{
				hScrollbarValue += 1;
				this.audio.PlayOneShot(btnClick);
			}
			if (GUI.Button(new Rect((Screen.width / 2 - -400 * Screen.width / 1280 / 2 - 100 * Screen.width / 1280), (610 * Screen.height / 720), (200 * Screen.width / 1280), (60 * Screen.height / 720)), play))
			{
				this.audio.PlayOneShot(btnClick);
				levelsdisplayed = false;
				stuffdisplayed = true;
				// The scene index is the level index plus 2, so index 0 loads scene 2 and, with 7
				// scenes, index 4 loads scene 6.
				levelSelected = Mathf.RoundToInt(hScrollbarValue + 2);
			}
			if (GUI.Button(new Rect((Screen.width / 2 - 400 * Screen.width / 1280 / 2 - 100 * Screen.width / 1280), (610 * Screen.height / 720), (200 * Screen.width / 1280), (60 * Screen.height / 720)), back))
			{
				levelsdisplayed = false;
				logindisplayed = false;
				mainmenudisplayed = true;
				this.enableLinearMoving2();
				this.audio.PlayOneShot(btnClick);
			}
		}
		else if (optionsdisplayed)
		{
			if (GUI.Button(new Rect((Screen.width / 2 - 400 * Screen.width / 1280 / 2), (600 * Screen.height / 720), (200 * Screen.width / 1280), (60 * Screen.height / 720)), back))
			{
				levelsdisplayed = false;
				mainmenudisplayed = true;
				optionsdisplayed = false;
				logindisplayed = false;
				this.enableLinearMoving2();
				this.audio.PlayOneShot(btnClick);
			}
		}
	}

	public virtual void DoCredits(int windowID)
	{
		GUI.Label(new Rect((10 * Screen.width / 1280), (80 * Screen.height / 720), (350 * Screen.width / 1280), (800 * Screen.height / 720)), "Developper:\nJordan Smith\n\nThanks to:\nAlex D. and Sam T\nMusicArtist(musics)\nChris Miller, Robin\nSoundArtist(Sound)\nGTextures.com");
		if (GUI.Button(new Rect((110 * Screen.width / 1280), (500 * Screen.height / 720), (150 * Screen.width / 1280), (60 * Screen.height / 720)), "Close"))
		{
			creditsdisplayed = false;
			this.audio.PlayOneShot(btnClick);
		}
	}

	public virtual void displayLoading(int x, int y, string waitmsg, string errormsg)
	{
		// timeoutinc counts calls, not seconds, and nothing in this method resets it. Once it
		// reaches timeout, the error text replaces the wait text for as long as loading is true,
		// and nothing is drawn while loading is false.
		if (loading && timeoutinc < timeout)
		{
			GUI.Label(new Rect(x, y, (400 * Screen.width / 1280), (180 * Screen.height / 720)), waitmsg, TextStyle);
			timeoutinc++;
		}
		else if (loading && timeoutinc >= timeout)
		{
			GUI.Label(new Rect(x, y, (400 * Screen.width / 1280), (180 * Screen.height / 720)), errormsg, TextStyle);
		}
	}

	public virtual void stopMusic()
	{
		// Stops the AudioSource on this object, the same one that plays btnClick.
		this.audio.Stop();
	}
	/// <summary>
	/// This camera must carry the EL3D_LinearMoving and SmoothLookAt components that the
	/// enableLinearMoving methods and the shop arrows address by index.
	/// </summary>
	public UnityEngine.Camera mainCamera;
	public UnityEngine.AudioClip btnClick;
	public UnityEngine.Texture2D logo;
	public UnityEngine.Texture2D play;
	public UnityEngine.Texture2D garage;
	public UnityEngine.Texture2D options;
	public UnityEngine.Texture2D credits;
	public UnityEngine.Texture2D quit;
	public UnityEngine.Texture2D leftarrow;
	public UnityEngine.Texture2D rightarrow;
	public UnityEngine.Texture2D back;
	public string serveur;
	public UnityEngine.Font myLittleFont;
	public UnityEngine.Font myFont;
	public UnityEngine.Texture2D GUIChooseLevel;
	public UnityEngine.Texture2D GUILeaderboard;
	public UnityEngine.Texture2D GUIAccount;
	public UnityEngine.Texture2D GUILogin;
	public UnityEngine.Texture2D GUIRegister;
	public UnityEngine.Texture2D GUIFacebook;
	public UnityEngine.Texture2D GUITiltCtrl;
	public UnityEngine.Texture2D GUIJoystickCtrl;
	public UnityEngine.GUISkin customSkin;
	public UnityEngine.Texture2D[] lvlOverview;
	public string[] lvlDesc;
	/// <summary>
	/// Shop items are shown one per look target, from item 0 at target 3 to item 3 at target 6.
	/// </summary>
	public EL3D_ShopItem[] item;
	private string playersonline = "0";
	private int nbreturn;
	private string[] globalscores;
	/// <summary>
	/// The number of displayLoading calls before the wait message turns into the error message.
	/// </summary>
	private int timeout = 1200;
	private int timeoutinc;
	private bool creditsdisplayed;
	private bool logindisplayed;
	private bool leaderboarddisplayed;
	/// <summary>
	/// The menu opens on the main screen, and the other screen flags start false.
	/// </summary>
	private bool mainmenudisplayed = true;
	private bool levelsdisplayed;
	private bool optionsdisplayed;
	private bool shopdisplayed;
	private bool stuffdisplayed;
	private bool doWindow0;
	private bool registered;
	private bool logged;
	private float hScrollbarValue;
	private string playername = string.Empty;
	private string password = string.Empty;
	private bool newplayer;
	private string loggingmessage = string.Empty;
	private string leaderboardrawmessage = string.Empty;
	private GUIStyle TextStyle = new GUIStyle();
	private bool newaccount = true;
	private bool loading;
	private int paging;
	private int levelSelected;
	public Vector2 scrollPosition = Vector2.zero;
	[NonSerialized]
	private static EL3D_GUI_MAIN_MENU s_Controller;
	[NonSerialized]
	private static AndroidJavaObject jo;
	[NonSerialized]
	private static int iTime;
	/// <summary>
	/// The current shop look target. It starts at 3, and enableLinearMoving3 resets it to 3.
	/// </summary>
	private int currentComponentSmoothLook = 3;
}
