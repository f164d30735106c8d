/*
 * Drives sound, cloth and steering for a rigidbody sliding over objects tagged Terrain. Trigger
 * callbacks mute the sliding loop while airborne, play one of two random take-off or landing
 * clips, and time the airborne span through jumpstarttime, which OnTriggerStay refreshes every
 * physics step while touching any trigger. Update yaws the body from input until GameSaveLoad
 * reports no arms or decap, then plays endGame once.
 */
using UnityEngine;
using System;

[Serializable]
public partial class EL3D_Luging : MonoBehaviour
{
	Vector3 eulerAngleVelocity;
	Quaternion deltaRotation;
	
	public AudioClip hitRock;
	public AudioClip endGame;
	bool musicplayed;
	
	AudioSource sleeding;
	AudioSource startjump1;
	AudioSource startjump2;
	AudioSource endjump1;
	AudioSource endjump2;
	
	int jumpstarttime;
	
	float horizontal;
	
	public Joystick LeftJoy;
	
	public InteractiveCloth clothCap;
	
	public virtual void Start ()
	{
		// Expects at least five AudioSource components here, in this order: sliding loop, two
		// take-off clips, two landing clips.
		sleeding = (AudioSource)GetComponents (typeof(AudioSource))[0];
		startjump1 = (AudioSource)GetComponents (typeof(AudioSource))[1];
		startjump2 = (AudioSource)GetComponents (typeof(AudioSource))[2];
		endjump1 = (AudioSource)GetComponents (typeof(AudioSource))[3];
		endjump2 = (AudioSource)GetComponents (typeof(AudioSource))[4];
		musicplayed = false;
		jumpstarttime = (int)(Time.timeSinceLevelLoad);
		if (GameSaveLoad.joystickControl) {
			LeftJoy.Enable ();
		} else {
			LeftJoy.Disable ();
		}
	}
	
	public virtual void OnTriggerExit (Collider other)
	{
		if (other.tag == "Terrain") {
			if (UnityEngine.Random.value > 0.5f) {
				startjump1.Play ();
			} else {
				startjump2.Play ();
			}
			sleeding.mute = true;
		}
	}
	
	public virtual void OnTriggerEnter (Collider other)
	{
		if (other.tag == "Terrain") {
			Debug.Log ("Jump time " + (Time.timeSinceLevelLoad - jumpstarttime));
			// jumpstarttime holds whole seconds, so e.g. a last contact at 10.9 s stores 10 and a
			// landing at 15.0 s gives 5, which passes the 4 s test.
			if (Time.timeSinceLevelLoad - jumpstarttime > 4) {
				GameSaveLoad.canon ();
			}
			if (UnityEngine.Random.value > 0.5f) {
				endjump1.Play ();
			} else {
				endjump2.Play ();
			}
			sleeding.mute = false;
		} else if (other.tag == "Rock") {
			sleeding.PlayOneShot (hitRock, 1);
		}
	}
	
	public virtual void OnTriggerStay (Collider other)
	{
		if (other.tag == "Terrain") {
			// Pitch is ln(1.01 + v²/400): about 0.01 at rest and ln(2.01) ≈ 0.70 at 20 m/s, rising
			// slowly with speed.
			sleeding.pitch = Mathf.Log (1.01f + this.rigidbody.velocity.sqrMagnitude / 400);
			if (!sleeding.isPlaying) {
				sleeding.Play ();
			}
		}
		jumpstarttime = (int)(Time.timeSinceLevelLoad);
	}
	
	public virtual void Update ()
	{
		((InteractiveCloth)clothCap.GetComponent (typeof(InteractiveCloth))).externalAcceleration = new Vector3 (-this.rigidbody.velocity.x * 1.4f, -this.rigidbody.velocity.y * 1.4f, -this.rigidbody.velocity.z * 1.4f);
		if (GameSaveLoad.nbArms > 0 && !GameSaveLoad.decap) {
			if (Application.platform != RuntimePlatform.Android) {
				horizontal = Input.GetAxis ("Horizontal");
				// Keyboard steering turns a fixed 0.7 degrees per frame, so its turn rate follows
				// the frame rate.
				if (horizontal != 0) {
					if (horizontal > 0) {
						eulerAngleVelocity = new Vector3 (0, 0.7f, 0);
						deltaRotation = Quaternion.Euler (eulerAngleVelocity);
						this.rigidbody.MoveRotation (this.rigidbody.rotation * deltaRotation);
					} else if (horizontal < 0) {
						eulerAngleVelocity = new Vector3 (0, -0.7f, 0);
						deltaRotation = Quaternion.Euler (eulerAngleVelocity);
						this.rigidbody.MoveRotation (this.rigidbody.rotation * deltaRotation);
					}
				}
			} else {
				if (GameSaveLoad.joystickControl) {
					horizontal = LeftJoy.position.x / 2;
				} else {
					horizontal = Input.acceleration.x;
				}
				// On Android the turn rate is horizontal × 100 degrees per second, with joystick x
				// halved first.
				eulerAngleVelocity = new Vector3 (0, horizontal * 100, 0);
				deltaRotation = Quaternion.Euler (eulerAngleVelocity * Time.deltaTime);
				this.rigidbody.MoveRotation (this.rigidbody.rotation * deltaRotation);
			}
		}
		if (GameSaveLoad.nbArms <= 0 || GameSaveLoad.decap) {
			// musicplayed makes the end clip and joystick disable happen only once.
			if (musicplayed == false) {
				sleeding.PlayOneShot (endGame, 1);
				musicplayed = true;
				LeftJoy.Disable ();
			}
		}
	}
}
