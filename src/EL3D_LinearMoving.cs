/*
 * Moves this object in a straight line from a start position toward target, by interpolation or,
 * with a rigidbody, by setting velocity. OnEnable and OnDisable record the current position as the
 * new start and reset weight, so each enable begins a fresh trip from wherever the object stands.
 */
using UnityEngine;
using System;

[Serializable]
public partial class EL3D_LinearMoving : MonoBehaviour
{
	public EL3D_LinearMoving ()
	{
		this.liftSpeed = 10;
		this.moving = true;
	}

	public Transform target;
	public float liftSpeed;
	bool moving;
	float weight;
	Vector3 startPosition;

	public virtual void Start ()
	{
		startPosition = this.transform.position;
	}

	public virtual void OnEnable ()
	{
		startPosition = this.transform.position;
		weight = 0;
		Debug.Log ("enable");
	}

	public virtual void OnDisable ()
	{
		startPosition = this.transform.position;
		weight = 0;
		Debug.Log ("disable");
	}

	public virtual void Update ()
	{
		if (target) {
			// Unity's Vector3 equality allows a tiny tolerance; on arrival any rigidbody is
			// stopped and moving is cleared.
			if (this.transform.position == target.transform.position) {
				moving = false;
				weight = weight + Time.deltaTime * liftSpeed;
				if (this.rigidbody != null) {
					this.rigidbody.velocity = Vector3.zero;
				}
			} else {
				moving = true;
			}
			if (moving) {
				weight = weight + Time.deltaTime * liftSpeed;
				if (this.rigidbody != null) {
					// With a rigidbody, speed is liftSpeed along the start-to-target line. Within one
					// step of the target, or past it, the object is put on the target and stopped.
					var direction = (target.transform.position - startPosition).normalized * liftSpeed;
					if (Vector3.Dot (target.transform.position - this.transform.position, direction.normalized) <= liftSpeed * Time.deltaTime) {
						this.transform.position = target.transform.position;
						direction = Vector3.zero;
					}
					this.rigidbody.velocity = direction;
				} else {
					// weight grows by liftSpeed per second and Vector3.Lerp clamps it at 1, so
					// with liftSpeed 10 the object reaches the target about 0.1 s after starting,
					// whatever the distance.
					this.transform.position = Vector3.Lerp (startPosition, target.transform.position, weight);
				}
			}
		}
	}
}
