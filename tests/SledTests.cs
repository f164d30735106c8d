/*
 * Builds a sled by hand and steers it by keyboard axis, tilt or touch joystick, depending on the
 * platform and joystickControl. It checks the resulting yaw, the cap's trailing force, the sounds
 * and the achievements logged.
 */
using System;
using UnityEngine;
using Xunit;

public class SledTests : EngineTest
{
	/// <summary>
	/// Five audio sources are added in this order. The test reads the sled's audio as the slide
	/// sound.
	/// </summary>
	static EL3D_Luging Sled ()
	{
		var sled = Object ("Sled");
		sled.AddComponent<Rigidbody> ();
		foreach (var clip in new[] { "slide", "takeoff1", "takeoff2", "landing1", "landing2" })
			sled.AddComponent<AudioSource> ().clip = Clip (clip);
		var joystick = sled.AddComponent<Joystick> ();
		var luging = sled.AddComponent<EL3D_Luging> ();
		luging.LeftJoy = joystick;
		luging.clothCap = new GameObject ("Cap").AddComponent<InteractiveCloth> ();
		luging.hitRock = Clip ("hitRock");
		luging.endGame = Clip ("endGame");
		return luging;
	}

	/// <summary>
	/// Degrees from +z toward +x. For example, forward (1, 0, 0) gives atan2(1, 0) = 90.
	/// </summary>
	static float Yaw (Component c)
	{
		var forward = c.transform.forward;
		return (float)(Math.Atan2 (forward.x, forward.z) * 180 / Math.PI);
	}

	[Fact]
	public void SteersByKeyboardTiltAndJoystickAndTheCapTrails ()
	{
		var sled = Sled ();
		sled.rigidbody.velocity = new Vector3 (0, 0, 10);
		Input.axes ["Horizontal"] = 0.3f;
		PlayerLoop.Wait (1 / 6f);
		// An axis of 0.3 held for 1/6 second turns the sled 7 degrees.
		Assert.Equal (7, Yaw (sled), 2);
		Assert.Equal (-14, sled.clothCap.externalAcceleration.z, 3);

		Application.platform = RuntimePlatform.Android;
		Input.acceleration = new Vector3 (-0.3f, 0, 0);
		PlayerLoop.Wait (1);
		// On Android, a tilt of -0.3 for one second turns 30 degrees the other way: 7 - 30 = -23.
		Assert.Equal (7 - 30, Yaw (sled), 1);

		GameSaveLoad.joystickControl = true;
		var joystick = Sled ();
		// The centre stays at zero, so a touch at x = radius gives (radius - 0) / radius = 1, full
		// right, and y 0.
		Input.touches.Add (new Touch { position = new Vector2 (joystick.LeftJoy.radius, 0) });
		PlayerLoop.Wait (0.5f);
		Assert.True (joystick.LeftJoy.enabled);
		// Full stick for half a second turns 25 degrees.
		Assert.Equal (25, Yaw (joystick), 1);
	}

	[Fact]
	public void NoSteeringWithoutArmsOrHeadAndTheEndSoundOnce ()
	{
		Input.axes ["Horizontal"] = 1;
		GameSaveLoad.nbArms = 0;
		var armless = Sled ();
		PlayerLoop.Wait (0.5f);
		Assert.Equal (0, Yaw (armless));
		// With no arms the sled does not turn, and the end sound plays once.
		Assert.Equal (1, Count ("Play endGame"));

		GameSaveLoad.nbArms = 2;
		GameSaveLoad.setDecap (true);
		var headless = Sled ();
		PlayerLoop.Wait (0.5f);
		Assert.Equal (0, Yaw (headless));
		Assert.Equal (2, Count ("Play endGame"));
		// Headless gives the same result, adds a second end sound and turns the joystick off.
		Assert.False (headless.LeftJoy.enabled);
	}

	[Fact]
	public void SoundsForTakeoffLandingRockAndSpeed ()
	{
		var sled = Sled ();
		var terrain = Object ("Terrain", "Terrain").collider;
		var slide = sled.audio;
		PlayerLoop.Frame ();
		sled.rigidbody.velocity = new Vector3 (0, 0, 20);
		sled.gameObject.SendMessage ("OnTriggerStay", terrain);
		// At speed 20 the pitch is log(1.01 + 20² / 400) = log(2.01).
		Assert.Equal (Math.Log (1.01 + 400 / 400.0), slide.pitch, 4);
		Assert.True (slide.isPlaying);

		sled.gameObject.SendMessage ("OnTriggerExit", terrain);
		Assert.True (slide.mute);
		// Leaving the ground mutes the slide and plays one of the two takeoff sounds.
		Assert.Contains (Debug.lines [Debug.lines.Count - 1], new[] { "Play takeoff1", "Play takeoff2" });
		PlayerLoop.Wait (1);
		sled.gameObject.SendMessage ("OnTriggerEnter", terrain);
		Assert.False (slide.mute);
		Assert.Contains (Debug.lines [Debug.lines.Count - 1], new[] { "Play landing1", "Play landing2" });
		// A landing after one second in the air plays a landing sound but gives no canon
		// achievement.
		Assert.Equal (0, Count ("Social.ReportProgress canon 100"));

		sled.gameObject.SendMessage ("OnTriggerStay", terrain);
		sled.gameObject.SendMessage ("OnTriggerExit", terrain);
		PlayerLoop.Wait (4.2f);
		sled.gameObject.SendMessage ("OnTriggerEnter", terrain);
		// A second jump lasting 4.2 seconds earns canon on landing.
		Assert.Equal (1, Count ("Social.ReportProgress canon 100"));

		sled.gameObject.SendMessage ("OnTriggerEnter", Object ("Rock", "Rock").collider);
		// Entering a rock trigger plays the hit sound last.
		Assert.Equal ("Play hitRock", Debug.lines [Debug.lines.Count - 1]);
	}
}
