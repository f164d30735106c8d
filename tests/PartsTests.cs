/*
 * Tests single game scripts on objects built by hand rather than through Example. They cover limb
 * joints, the booster, the linear mover, camera followers, the oblique near plane and the in-game
 * GUI. Events are sent with SendMessage or by PlayerLoop frames and waits. Results are read from
 * GameSaveLoad statics, transforms, rigidbody velocities and Debug.lines.
 */
using UnityEngine;
using Xunit;

public class PartsTests : EngineTest
{
	/// <summary>
	/// The audio source and particle system are needed because a break logs a Play and a Particles
	/// line. Clips are named so each sound shows in the log.
	/// </summary>
	static GameObject Limb (string name, bool isArm, bool isHead)
	{
		var limb = Object (name);
		limb.AddComponent<AudioSource> ();
		limb.AddComponent<ParticleSystem> ();
		var joint = limb.AddComponent<EL3D_JointOnBreak> ();
		joint.isArm = isArm;
		joint.isHead = isHead;
		joint.breakJoint = Clip ("breakJoint");
		joint.bounceSnow = Clip ("bounceSnow");
		joint.bounceRock = Clip ("bounceRock");
		joint.bounceIce = Clip ("bounceIce");
		return limb;
	}

	[Fact]
	public void LimbsBreakAndBounceAndLimblessIsReportedOnce ()
	{
		var left = Limb ("Left arm", true, false);
		var right = Limb ("Right arm", true, false);
		var head = Limb ("Head", false, true);
		PlayerLoop.Frame ();
		left.SendMessage ("OnJointBreak", 1000f);
		head.SendMessage ("OnJointBreak", 1000f);
		// Breaking one arm lowers nbArms from 2 to 1, and the head sets decap.
		Assert.Equal (1, GameSaveLoad.nbArms);
		Assert.True (GameSaveLoad.decap);
		Assert.Equal (new[] { "Play breakJoint", "Particles Left arm", "Play breakJoint", "Particles Head" }, Debug.lines);
		right.SendMessage ("OnJointBreak", 1000f);
		// The second arm brings nbArms to 0. Sending the break twice still reports the limbless
		// achievement only once.
		right.SendMessage ("OnJointBreak", 1000f);
		Assert.Equal (1, Count ("Social.ReportProgress limbless 100"));

		foreach (var surface in new[] { "Terrain", "Rock", "Ice" })
			head.SendMessage ("OnCollisionEnter", new Collision { collider = Object (surface, surface).collider });
		Assert.Equal (new[] { "Play bounceSnow", "Play bounceRock", "Play bounceIce" }, Debug.lines.GetRange (Debug.lines.Count - 3, 3));
	}

	[Fact]
	public void ANewRagdollReportsLimblessAgain ()
	{
		// The static flag is set as a previous ragdoll would leave it. The new limb, started by
		// the Frame, is expected to report again anyway.
		EL3D_JointOnBreak.limblessReported = true;
		GameSaveLoad.nbArms = 0;
		var head = Limb ("Head", false, true);
		PlayerLoop.Frame ();
		head.SendMessage ("OnJointBreak", 1000f);
		Assert.Equal (1, Count ("Social.ReportProgress limbless 100"));
	}

	[Fact]
	public void BoosterPushesTheSledButNotTerrainOrRock ()
	{
		var sled = Object ("Sled");
		sled.AddComponent<Rigidbody> ();
		var booster = Object ("Booster").AddComponent<EL3D_Booster> ();
		booster.toApply = sled;
		booster.powerforce = 600;
		// Terrain and rock colliders in the trigger must leave the sled's velocity untouched.
		booster.gameObject.SendMessage ("OnTriggerStay", Object ("Terrain", "Terrain").collider);
		booster.gameObject.SendMessage ("OnTriggerStay", Object ("Rock", "Rock").collider);
		Assert.True (sled.rigidbody.velocity == Vector3.zero);
		booster.gameObject.SendMessage ("OnTriggerStay", sled.collider);
		// Only the sled's own collider gets pushed, reaching a forward speed of 10 with powerforce
		// 600.
		Assert.Equal (10, sled.rigidbody.velocity.z, 3);
	}

	/// <summary>
	/// The mover starts at the origin with its target 10 units along x.
	/// </summary>
	static EL3D_LinearMoving Mover ()
	{
		var mover = new GameObject ("Mover").AddComponent<EL3D_LinearMoving> ();
		mover.target = new GameObject ("Target").transform;
		mover.target.position = new Vector3 (10, 0, 0);
		return mover;
	}

	[Fact]
	public void MoverReachesItsTargetInOneLiftSpeedthOfASecond ()
	{
		var mover = Mover ();
		PlayerLoop.Wait (0.05f);
		// Halfway after 0.05 seconds, x = 5, and at the target after 0.1 seconds.
		Assert.True (mover.transform.position == new Vector3 (5, 0, 0));
		PlayerLoop.Wait (0.05f);
		Assert.True (mover.transform.position == mover.target.position);

		mover = Mover ();
		mover.liftSpeed = 7;
		var body = mover.gameObject.AddComponent<Rigidbody> ();
		PlayerLoop.Wait (2);
		// With a rigidbody and another liftSpeed the mover still ends exactly on its target with
		// zero velocity.
		Assert.True (body.transform.position == new Vector3 (10, 0, 0) && body.velocity == Vector3.zero);
	}

	[Fact]
	public void MoverRestartsFromWhereItIsWhenReEnabled ()
	{
		var mover = Mover ();
		// After 0.2 seconds the mover already sits at (10, 0, 0).
		PlayerLoop.Wait (0.2f);
		mover.target.position = new Vector3 (10, 10, 0);
		mover.enabled = false;
		mover.enabled = true;
		PlayerLoop.Wait (0.05f);
		// Toggling enabled restarts the trip from the current spot toward the moved target.
		// Halfway after 0.05 seconds is (10, 5, 0).
		Assert.True (mover.transform.position == new Vector3 (10, 5, 0));
		Assert.Equal (new[] { "disable", "enable" }, Debug.lines);
	}

	[Fact]
	public void CameraMovementAndFollowTransformFollowTheirTargets ()
	{
		var target = new GameObject ("Sled").transform;
		target.position = new Vector3 (10, 0, 0);
		target.rotation = Quaternion.Euler (new Vector3 (0, 30, 0));
		var camera = new GameObject ("Camera").AddComponent<CameraMovement> ();
		camera.target = target;
		var follower = new GameObject ("Follower").AddComponent<FollowTransform> ();
		follower.targetTransform = target;
		PlayerLoop.Frame ();
		// One frame moves the camera to (0.25, 0, 0) toward the sled.
		Assert.True (camera.transform.position == new Vector3 (0.25f, 0, 0));
		Assert.True (follower.transform.position == target.position);
		// The follower copies both the position and the facing of its target.
		Assert.True (follower.transform.forward == target.forward);
	}

	[Fact]
	public void ObliqueNearPutsTheWaterPlaneOnTheNearPlane ()
	{
		var camera = new GameObject ("Camera").AddComponent<Camera> ();
		camera.transform.position = new Vector3 (0, 5, -10);
		camera.transform.forward = new Vector3 (0, -5, 10);
		var oblique = camera.gameObject.AddComponent<ObliqueNear> ();
		oblique.plane = new GameObject ("Water").transform;
		oblique.plane.position = new Vector3 (0, 1, 0);
		PlayerLoop.Frame ();
		foreach (var point in new[] { new Vector3 (3, 1, 4), new Vector3 (-2, 1, 20) }) {
			var clip = camera.projectionMatrix * (camera.worldToCameraMatrix * new Vector4 (point.x, point.y, point.z, 1));
			// Clip-space z equal to -w means normalised depth -1, so points on the water plane y =
			// 1 lie exactly on the near plane.
			Assert.Equal (-clip.w, clip.z, 3);
		}
	}

	[Fact]
	public void InGameAdRoundAndMusic ()
	{
		var gui = new GameObject ("GUI");
		gui.AddComponent<AudioSource> ().clip = Clip ("levelMusic");
		var ingame = gui.AddComponent<EL3D_GUI_INGAME> ();
		Application.platform = RuntimePlatform.Android;
		ingame.LaunchAd ();
		GameSaveLoad.available_cap = true;
		// The second call shows no ad because an item is now available.
		ingame.LaunchAd ();
		ingame.stopMusic ();
		Assert.Equal (new[] { "com.example.googleplayplugin.playads.displayInterstitial()", "Stop levelMusic" }, Debug.lines);
		// Round keeps the given number of decimals: 3.14159 to 2 gives 3.14.
		Assert.Equal (3.14f, ingame.Round (3.14159f, 2));
	}
}
