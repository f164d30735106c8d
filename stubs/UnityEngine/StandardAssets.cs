// Stand-ins for the two Standard Assets scripts that the game uses.
using UnityEngine;

/// <summary>Each LateUpdate turns its transform toward the target.</summary>
public class SmoothLookAt : MonoBehaviour
{
	public Transform target;
	public float damping = 6;

	public virtual void LateUpdate ()
	{
		if (target)
			transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.LookRotation (target.position - transform.position), damping * Time.deltaTime);
	}
}

/// <summary>While on, the first touch maps to position in -1..1 around the centre (screen pixels).</summary>
public class Joystick : MonoBehaviour
{
	public Vector2 centre;
	public float radius = 100;
	public Vector2 position;

	public void Enable ()
	{
		enabled = true;
	}

	public void Disable ()
	{
		enabled = false;
		position = Vector2.zero;
	}

	public virtual void Update ()
	{
		position = Input.touchCount == 0 ? Vector2.zero : new Vector2 (Mathf.Clamp ((Input.GetTouch (0).position.x - centre.x) / radius, -1, 1), Mathf.Clamp ((Input.GetTouch (0).position.y - centre.y) / radius, -1, 1));
	}
}
