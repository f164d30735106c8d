using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The stand-in engine's state is static: one test at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>Resets the engine's and the game's static state and starts on an empty scene.</summary>
public class EngineTest
{
	public EngineTest ()
	{
		Application.platform = RuntimePlatform.LinuxPlayer;
		AndroidJavaObject.answers.Clear ();
		Input.axes.Clear ();
		Input.touches.Clear ();
		Input.acceleration = Vector3.zero;
		Social.localUser = new LocalUser ();
		GameSaveLoad.nbArms = 2;
		GameSaveLoad.decap = false;
		GameSaveLoad.joystickControl = false;
		GameSaveLoad.available_nightvision = GameSaveLoad.available_gasballoons = GameSaveLoad.available_cap = false;
		GameSaveLoad.stuff_nightvision = GameSaveLoad.stuff_gasballoons = GameSaveLoad.stuff_cap = false;
		PlayerLoop.scenes = new List<Action> { delegate {} };
		PlayerLoop.Load (0);
		Debug.lines.Clear ();
	}

	protected static GameObject Object (string name, string tag = "Untagged")
	{
		var o = new GameObject (name) { tag = tag };
		o.AddComponent<Collider> ();
		return o;
	}

	protected static AudioClip Clip (string name)
	{
		return new AudioClip { name = name };
	}

	protected static int Count (string line)
	{
		return Debug.lines.FindAll (l => l == line).Count;
	}
}
