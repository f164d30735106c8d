// Stand-in for the Unity engine: game objects, their components and placeholder assets.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using N = System.Numerics;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		/// <summary>
		/// Only a null reference is false here; Unity also treats a destroyed object as false.
		/// </summary>
		public static implicit operator bool (Object o) { return !ReferenceEquals (o, null); }
		public override string ToString () { return name; }
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public bool activeSelf = true;
		public List<Component> components = new List<Component> ();

		public GameObject (string name)
		{
			this.name = name;
			PlayerLoop.objects.Add (this);
			AddComponent<Transform> ();
		}

		public Transform transform { get { return (Transform)components [0]; } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody> (); } }
		public Collider collider { get { return GetComponent<Collider> (); } }

		public void SetActive (bool value)
		{
			activeSelf = value;
		}

		public T AddComponent<T> () where T : Component, new ()
		{
			var component = new T { gameObject = this };
			components.Add (component);
			return component;
		}

		public Component GetComponent (Type type) { return components.Find (type.IsInstanceOfType); }
		public T GetComponent<T> () where T : Component { return (T)GetComponent (typeof(T)); }
		public Component[] GetComponents (Type type) { return components.FindAll (type.IsInstanceOfType).ToArray (); }
		/// <summary>
		/// Inactive objects are found too, whereas Unity's GameObject.Find returns only active
		/// ones.
		/// </summary>
		public static GameObject Find (string name) { return PlayerLoop.objects.Find (o => o.name == name); }

		/// <summary>Calls the method of that name on every component that has it, as the engine's messages do.</summary>
		public void SendMessage (string methodName, params object[] args)
		{
			// A message that no component takes passes silently, where Unity by default logs an
			// error; a method is matched here only by name and argument count.
			foreach (var component in components.ToArray ())
				component.Message (methodName, args);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public AudioSource audio { get { return GetComponent<AudioSource> (); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody> (); } }
		public Collider collider { get { return GetComponent<Collider> (); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem> (); } }
		public Component GetComponent (Type type) { return gameObject.GetComponent (type); }
		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T> (); }
		public Component[] GetComponents (Type type) { return gameObject.GetComponents (type); }

		internal void Message (string methodName, params object[] args)
		{
			var method = GetType ().GetMethod (methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
			if (method == null || method.GetParameters ().Length != args.Length)
				return;
			var routine = method.Invoke (this, BindingFlags.DoNotWrapExceptions, null, args, null) as IEnumerator;
			if (routine != null)
				((MonoBehaviour)this).StartCoroutine (routine);
		}
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;

		public bool enabled {
			get { return isEnabled; }
			set {
				if (isEnabled != value) {
					isEnabled = value;
					Message (value ? "OnEnable" : "OnDisable");
				}
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void Invoke (string methodName, float time)
		{
			PlayerLoop.invokes.Add (Tuple.Create (this, methodName, Time.time + time));
		}

		/// <summary>Runs the routine to its end at once: what it waits for (WWW) is already done.</summary>
		public void StartCoroutine (IEnumerator routine)
		{
			while (routine.MoveNext ()) {
			}
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;

		public Vector3 forward {
			get { return rotation * Vector3.forward; }
			set { rotation = Quaternion.LookRotation (value); }
		}
	}

	public enum ForceMode { Force }

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float mass = 1;

		public Quaternion rotation {
			get { return transform.rotation; }
			set { transform.rotation = value; }
		}

		public void MoveRotation (Quaternion rot)
		{
			rotation = rot;
		}

		public void AddForce (Vector3 force, ForceMode mode)
		{
			velocity = velocity + force * (Time.deltaTime / mass);
		}
	}

	/// <summary>Tested by Physics.Raycast as a sphere round the transform's position.</summary>
	public class Collider : Behaviour
	{
		public float radius = 0.5f;
	}

	public class Collision
	{
		public Collider collider;
	}

	public static class Physics
	{
		public static bool Raycast (Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = default(RaycastHit);
			var found = false;
			foreach (var c in PlayerLoop.Components<Collider> ()) {
				var to = c.transform.position - ray.origin;
				var along = Vector3.Dot (to, ray.direction);
				var miss = to.sqrMagnitude - along * along;
				if (along < 0 || miss > c.radius * c.radius)
					continue;
				var distance = along - (float)Math.Sqrt (c.radius * c.radius - miss);
				if (distance < maxDistance) {
					maxDistance = distance;
					hitInfo.rigidbody = c.rigidbody;
					found = true;
				}
			}
			return found;
		}
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60, nearClipPlane = 0.3f, farClipPlane = 1000;
		Matrix4x4? projection;

		public static Camera main { get { return PlayerLoop.Components<Camera> ().Find (c => c.tag == "MainCamera"); } }
		public float aspect { get { return (float)Screen.width / Screen.height; } }

		public Matrix4x4 projectionMatrix {
			get { return projection ?? Matrix4x4.Perspective (fieldOfView, aspect, nearClipPlane, farClipPlane); }
			set { projection = value; }
		}

		/// <summary>The camera transform's inverse with z flipped: the camera looks down -z.</summary>
		public Matrix4x4 worldToCameraMatrix {
			get { return new Matrix4x4 { n = Matrix4x4.TRS (transform.position, transform.rotation, new Vector3 (1, 1, 1)).inverse.n * N.Matrix4x4.CreateScale (1, 1, -1) }; }
		}

		public Ray ScreenPointToRay (Vector3 position)
		{
			var tan = (float)Math.Tan (fieldOfView * Mathf.Deg2Rad / 2);
			var local = new Vector3 ((2 * position.x / Screen.width - 1) * tan * aspect, (2 * position.y / Screen.height - 1) * tan, 1);
			return new Ray (transform.position, transform.rotation * local);
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool mute;
		public float pitch = 1;
		/// <summary>
		/// Stays true after Play until Stop is called; in Unity it turns false once a clip that
		/// does not loop ends.
		/// </summary>
		public bool isPlaying { get; private set; }

		public void Play ()
		{
			isPlaying = true;
			Debug.Log ("Play " + clip);
		}

		/// <summary>
		/// The volumeScale is ignored and the clip is only logged; Unity plays it once, scaled by
		/// volumeScale.
		/// </summary>
		public void PlayOneShot (AudioClip clip, float volumeScale = 1)
		{
			Debug.Log ("Play " + clip);
		}

		public void Stop ()
		{
			isPlaying = false;
			Debug.Log ("Stop " + clip);
		}
	}

	public class ParticleSystem : Component
	{
		public void Play ()
		{
			Debug.Log ("Particles " + gameObject.name);
		}
	}

	public class Cloth : Component
	{
		public Vector3 externalAcceleration;
	}

	public class InteractiveCloth : Cloth
	{
	}

	/// <summary>Drawn by the engine: each frame adds its text to the screen list.</summary>
	public class GUIText : Behaviour
	{
		public string text = string.Empty;
	}

	public class GUITexture : Behaviour
	{
	}

	public class Light : Behaviour
	{
	}

	public class AudioClip : Object
	{
	}

	public class Font : Object
	{
	}

	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture
	{
		public Texture2D (int width, int height)
		{
			this.width = width;
			this.height = height;
		}
	}

	public class GUISkin : Object
	{
		public Font font;
	}

	public enum TextAnchor { UpperCenter }

	public enum ScaleMode { ScaleAndCrop }

	public class GUIStyleState
	{
		public Color textColor;
	}

	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState ();
		public Font font;
		public TextAnchor alignment;
	}
}
