using UnityEngine;
using System;

[Serializable]
public partial class FollowTransform : MonoBehaviour
{
	public FollowTransform ()
	{
		this.faceForward = true;
		this.faceRotation = true;
	}

	/**
	 * The transform to follow around.
	 */
	public Transform targetTransform;
	/**
	 * Should our transform face the forward direction of our target?
	 */
	public bool faceForward;
	/**
	 * Should our transform take the rotation of our target?
	 */
	public bool faceRotation;
	Transform thisTransform;
	
	public virtual void Start ()
	{
		thisTransform = this.transform;
	}
	
	public virtual void Update ()
	{
		// targetTransform must be set before the first Update.
		thisTransform.position = targetTransform.position;
		if (faceForward) {
			thisTransform.forward = targetTransform.forward;
		}
		// With both flags on (the default), this full rotation overrides the forward set above.
		if (faceRotation) {
			thisTransform.rotation = targetTransform.rotation;
		}
	}
}
