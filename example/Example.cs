// The start: a console host that plays the Unity engine's part. It builds each scene's objects in
// code (the scenes themselves are not written; the art is blank placeholders), starts scene 0 and
// then reads one step a line from standard input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Example
{
	/// <summary>
	/// Runs until standard input ends; after each step it prints the scene index if it changed and
	/// the screen list if it differs from the one printed last.
	/// </summary>
	public static void Main (string[] args)
	{
		// The android argument switches the platform, so GameSaveLoad's shop calls reach the
		// plugin object instead of doing nothing.
		if (args.Contains ("android"))
			Application.platform = RuntimePlatform.Android;
		// Scenes must be registered before Load, which calls scenes[index].
		Register ();
		PlayerLoop.Load (0);
		var shown = string.Empty;
		// -1 matches no scene, so the first step always prints the scene index it ends in.
		var level = -1;
		string line;
		while ((line = Console.ReadLine ()) != null) {
			// Runs of spaces are dropped, so a blank or all-space line is skipped without running
			// a frame.
			var words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0)
				continue;
			Console.WriteLine ("> " + line);
			// A failing step, such as an unknown object, a word that is not a number or a missing
			// word, prints its message and the loop goes on.
			try {
				Step (words);
			} catch (Exception e) {
				Console.WriteLine ("error: " + e.Message);
			}
			if (Application.loadedLevel != level)
				Console.WriteLine ("scene " + (level = Application.loadedLevel));
			// GUI.screen is refilled each frame, so this is what the step's last frame drew; axis,
			// show and send run no frame and leave it as it was. Newlines inside an entry are
			// escaped so each entry stays on one output line.
			var screen = string.Join ("\n  ", GUI.screen.Select (l => l.Replace ("\n", "\\n")));
			if (screen != shown)
				Console.WriteLine ("screen:\n  " + screen);
			shown = screen;
		}
	}

	static void Step (string[] words)
	{
		// Each step reads its words by position, so too few words throw IndexOutOfRangeException,
		// which Main reports.
		switch (words [0]) {
		case "wait":
			// wait 0.5 runs Math.Round(0.5 * 60) = 30 frames of 1/60 s.
			PlayerLoop.Wait (Number (words [1]));
			break;
		case "click":
			PlayerLoop.Click (Number (words [1]), Number (words [2]));
			break;
		case "axis":
			// The value stays until another axis step changes it; no frame runs here.
			Input.axes [words [1]] = Number (words [2]);
			break;
		case "show":
			var shown = Find (words [1]);
			// An object without a Rigidbody shows a velocity of zero.
			Console.WriteLine (shown.name + ": position " + shown.transform.position + ", rotation " + shown.transform.rotation + ", velocity " + (shown.rigidbody ? shown.rigidbody.velocity : Vector3.zero));
			break;
		case "send":
			Send (Find (words [1]), words [2], words.Skip (3).ToArray ());
			break;
		default:
			Console.WriteLine ("steps: wait S | click X Y | axis NAME V | show OBJECT | send OBJECT METHOD [ARGS]");
			break;
		}
	}

	static float Number (string word)
	{
		// Invariant culture, so 0.5 parses with a point whatever the machine's locale.
		return float.Parse (word, CultureInfo.InvariantCulture);
	}

	static GameObject Find (string name)
	{
		// Searches every object of the current scene, inactive ones included, and takes the first
		// with that name.
		var found = GameObject.Find (name);
		if (!found)
			throw new ArgumentException ("no object " + name + " in this scene");
		return found;
	}

	/// <summary>The engine's message: a number for a number parameter, another object's name for a Collider or Collision.</summary>
	static void Send (GameObject target, string methodName, string[] words)
	{
		// The first component, in the order added, whose type has a public method of that name
		// decides the parameter list.
		var method = target.components.Select (c => c.GetType ().GetMethod (methodName)).FirstOrDefault (m => m != null);
		if (method == null)
			throw new ArgumentException ("no method " + methodName + " on " + target.name);
		// Word i feeds parameter i: a single Collision parameter with the word Rock gets a new
		// Collision whose collider is Rock's Collider; other types go through Convert.ChangeType.
		// Extra words are ignored.
		var args = method.GetParameters ().Select ((p, i) =>
			p.ParameterType == typeof(Collider) ? Find (words [i]).collider :
			p.ParameterType == typeof(Collision) ? new Collision { collider = Find (words [i]).collider } :
			Convert.ChangeType (words [i], p.ParameterType, CultureInfo.InvariantCulture));
		// SendMessage then calls the method on every component of the target that has one with
		// this many parameters, not only on the component found above.
		target.SendMessage (methodName, args.ToArray ());
	}

	public static void Register ()
	{
		// Build indices 2, 3 and 4 all build the same level layout, so levelCount is 5.
		PlayerLoop.scenes = new List<Action> { IntroScene, MenuScene, LevelScene, LevelScene, LevelScene };
	}

	/// <summary>Blank placeholder art for every unset texture, sound, font and skin field, named after the field.</summary>
	static T Art<T> (T component)
	{
		// GetFields() gives public fields, static ones included; only null fields of a Texture
		// type, AudioClip, Font or GUISkin are filled, so values set before the call are kept and
		// arrays are left alone.
		foreach (var field in typeof(T).GetFields ()) {
			var type = field.FieldType;
			if (field.GetValue (component) != null || !(typeof(Texture).IsAssignableFrom (type) || type == typeof(AudioClip) || type == typeof(Font) || type == typeof(GUISkin)))
				continue;
			// Any texture field gets a 512 by 256 Texture2D; the other kinds are made with their
			// parameterless constructor. The field's name makes each placeholder recognisable in
			// the screen list and the log.
			var art = typeof(Texture).IsAssignableFrom (type) ? new Texture2D (512, 256) : (UnityEngine.Object)Activator.CreateInstance (type);
			art.name = field.Name;
			field.SetValue (component, art);
		}
		return component;
	}

	static GameObject Placed (string name, float x, float y, float z, string tag = "Untagged")
	{
		// The GameObject constructor already registers the object with the current scene and gives
		// it its Transform.
		var placed = new GameObject (name) { tag = tag };
		placed.transform.position = new Vector3 (x, y, z);
		return placed;
	}

	static GameObject Solid (string name, float x, float y, float z, string tag = "Untagged")
	{
		var solid = Placed (name, x, y, z, tag);
		// The Collider is what Physics.Raycast tests, as a sphere of radius 0.5 round the
		// position.
		solid.AddComponent<Collider> ();
		return solid;
	}

	static AudioSource Sound (GameObject owner, string clip)
	{
		// Each call adds another AudioSource, so an object with several sounds has one source per
		// clip.
		var source = owner.AddComponent<AudioSource> ();
		source.clip = new AudioClip { name = clip };
		return source;
	}

	public static void IntroScene ()
	{
		Art (new GameObject ("Intro").AddComponent<Intro> ());
	}

	public static void MenuScene ()
	{
		// The MainCamera tag is what Camera.main looks for.
		var camera = Placed ("Main Camera", 0, 1, -10, "MainCamera");
		camera.AddComponent<Camera> ();
		// Camera paths: 0 to the level picker, 1 to the main menu, 2 to the shop.
		foreach (var x in new[] { -10, 0, 10 })
			camera.AddComponent<EL3D_LinearMoving> ().target = Placed ("Path", x, 1, -10).transform;
		var items = new[] {
			new[] { "pg_nightvision", "Nightvision", "See in the dark." },
			new[] { "pg_gasballoons", "Gas Balloons", "Fly over the jumps." },
			new[] { "pg_cap", "Hat", "Keeps the head warm." },
			new[] { "pg_pack", "Gear Pack", "Nightvision, gas balloons and hat." },
		}.Select ((product, i) => {
			// Items sit side by side at x = 7, 9, 11 and 13, and get a Rigidbody so a raycast that
			// hits one reports it.
			var item = Solid ("Shop item " + product [0], 7 + 2 * i, 1, 0);
			item.AddComponent<Rigidbody> ();
			var shopItem = item.AddComponent<EL3D_ShopItem> ();
			shopItem.PRODUCT_ID = product [0];
			shopItem.PRODUCT_NAME_EN = product [1];
			shopItem.PRODUCT_DESC_EN = product [2];
			return shopItem;
		}).ToArray ();
		// Look targets: 0 the level board, 1 the menu, 2 the shop, 3-6 the shop items.
		var targets = new[] { Placed ("Levels", -10, 1, 0).transform, Placed ("Menu view", 0, 1, 0).transform, Placed ("Shop", 10, 1, 0).transform };
		foreach (var target in targets.Concat (items.Select (i => i.transform)))
			camera.AddComponent<SmoothLookAt> ().target = target;
		var menuObject = new GameObject ("Menu");
		menuObject.AddComponent<AudioSource> ();
		var menu = Art (menuObject.AddComponent<EL3D_GUI_MAIN_MENU> ());
		menu.mainCamera = camera.GetComponent<Camera> ();
		// Art leaves arrays alone, so the three level pictures, 720 by 470, are set here.
		menu.lvlOverview = new[] { 1, 2, 3 }.Select (n => new Texture2D (720, 470) { name = "overview " + n }).ToArray ();
		menu.lvlDesc = new[] { "The first run.", "The second run.", "The third run." };
		// The order of items matches the product list and look targets 3 to 6.
		menu.item = items;
		// The camera starts on the main menu's path and look target, as the menu's Back leaves it.
		menu.enableLinearMoving2 ();
	}

	public static void LevelScene ()
	{
		Solid ("Terrain", 0, 0, 0, "Terrain");
		Solid ("Rock", 5, 0, 30, "Rock");
		Solid ("Ice", -5, 0, 60, "Ice");
		var sled = Solid ("Sled", 0, 1, 0);
		sled.AddComponent<Rigidbody> ();
		// Five sources on the sled, in this order; GetComponent<AudioSource> and the audio
		// property return the first, slide.
		foreach (var clip in new[] { "slide", "takeoff1", "takeoff2", "landing1", "landing2" })
			Sound (sled, clip);
		var joystick = sled.AddComponent<Joystick> ();
		joystick.centre = new Vector2 (150, 150);
		var luging = Art (sled.AddComponent<EL3D_Luging> ());
		luging.LeftJoy = joystick;
		luging.clothCap = Placed ("Cap", 0, 2, 0).AddComponent<InteractiveCloth> ();
		// Each limb is its own solid with a sound and particles; both arms get isArm, the head
		// isHead.
		foreach (var name in new[] { "Left arm", "Right arm", "Head" }) {
			var limb = Solid (name, 0, 1.5f, 0);
			limb.AddComponent<AudioSource> ();
			limb.AddComponent<ParticleSystem> ();
			var joint = Art (limb.AddComponent<EL3D_JointOnBreak> ());
			joint.isArm = name != "Head";
			joint.isHead = name == "Head";
		}
		var booster = Solid ("Booster", 0, 0, 20).AddComponent<EL3D_Booster> ();
		booster.toApply = sled;
		booster.powerforce = 600;
		// The mover's target sits 5 units above it.
		var mover = Placed ("Mover", 10, 0, 40).AddComponent<EL3D_LinearMoving> ();
		mover.target = Placed ("Mover top", 10, 5, 40).transform;
		mover.liftSpeed = 0.5f;
		// Water only marks a height, y = -1, for the camera's ObliqueNear plane.
		var water = Placed ("Water", 0, -1, 0);
		var camera = Placed ("Main Camera", 0, 3, -6, "MainCamera");
		camera.AddComponent<Camera> ();
		camera.AddComponent<CameraMovement> ().target = sled.transform;
		camera.AddComponent<ObliqueNear> ().plane = water.transform;
		new GameObject ("Follower").AddComponent<FollowTransform> ().targetTransform = sled.transform;
		var guiObject = new GameObject ("GUI");
		var music = guiObject.AddComponent<AudioSource> ();
		var gui = Art (guiObject.AddComponent<EL3D_GUI_INGAME> ());
		// Art must run first, else levelMusic would be read before any placeholder was put in it.
		music.clip = gui.levelMusic;
		gui.mainCamera = camera.GetComponent<Camera> ();
		// A GUIText on its own object; the player loop adds its text to the screen list each
		// frame.
		gui.goaltxt = new GameObject ("Goal").AddComponent<GUIText> ();
		// The score server is a setting, never a fixed address.
		gui.serveur = Environment.GetEnvironmentVariable ("SCORE_SERVER") ?? "127.0.0.1:8080";
		// The finish line is 100 units ahead of the sled's start, with its own win sound.
		var finish = Solid ("Finish", 0, 0, 100);
		Sound (finish, "win");
		finish.AddComponent<EL3D_Finish> ();
	}
}
