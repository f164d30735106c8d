/*
 * Plays sounds and tracks dismemberment for one ragdoll limb. Start takes the first AudioSource on
 * the object and re-enables its collider. When the limb's joint breaks, an arm lowers
 * GameSaveLoad.nbArms and a head sets decap. Once the head is off and no arms remain,
 * GameSaveLoad.limbless is called, guarded by the shared limblessReported flag.
 */
using System;
using UnityEngine;

[Serializable]
public class EL3D_JointOnBreak : MonoBehaviour
{
	public virtual void Start()
	{
		src = (AudioSource)this.GetComponents(typeof(AudioSource))[0];
		if (this.collider != null)
			this.collider.enabled = true;
		// limblessReported is static and shared by every limb. Each limb's Start resets it, so the
		// limbless report fires once per ragdoll spawn.
		limblessReported = false;
	}

	public virtual void OnJointBreak(float breakForce)
	{
		src.PlayOneShot(breakJoint, 1);
		if (this.particleSystem != null)
			this.particleSystem.Play();
		if (isArm)
			GameSaveLoad.nbArms--;
		if (isHead)
			GameSaveLoad.setDecap(true);
		if (!limblessReported && GameSaveLoad.decap && GameSaveLoad.nbArms == 0)
		{
			GameSaveLoad.limbless();
			limblessReported = true;
		}
	}

	public virtual void OnCollisionEnter(Collision collisionInfo)
	{
		// A collider with any other tag plays no sound.
		if (collisionInfo.collider.tag == "Terrain")
			src.PlayOneShot(bounceSnow, 1);
		else if (collisionInfo.collider.tag == "Rock")
			src.PlayOneShot(bounceRock, 1);
		else if (collisionInfo.collider.tag == "Ice")
			src.PlayOneShot(bounceIce, 1);
	}
	[NonSerialized]
	public static bool limblessReported;
	private UnityEngine.AudioSource src;
	public UnityEngine.AudioClip bounceSnow;
	public UnityEngine.AudioClip bounceRock;
	public UnityEngine.AudioClip bounceIce;
	public UnityEngine.AudioClip breakJoint;
	public bool isArm;
	public bool isHead;
}
