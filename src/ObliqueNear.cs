/*
 * Before each cull, replaces the camera's near clip plane with a plane through plane.position
 * whose normal is world down, so only geometry on that side is drawn.
 */
using UnityEngine;
using System;

[Serializable]
public partial class ObliqueNear : MonoBehaviour
{
	public Transform plane;
	
	public virtual Matrix4x4 CalculateObliqueMatrix (Matrix4x4 projection, Vector4 clipPlane)
	{
		// q is the clip-space corner opposite the plane taken back to camera space; scaling the
		// plane by 2/dot(plane, q) makes the far plane pass through that corner, keeping depth in
		// range.
		var q = projection.inverse * new Vector4 (Mathf.Sign (clipPlane.x), Mathf.Sign (clipPlane.y), 1.0f, 1.0f);
		var c = clipPlane * (2.0f / (Vector4.Dot (clipPlane, q)));
		// third row = clip plane - fourth row
		projection [2] = c.x - projection [3];
		projection [6] = c.y - projection [7];
		projection [10] = c.z - projection [11];
		projection [14] = c.w - projection [15];
		return projection;
	}
	
	public virtual void OnPreCull ()
	{
		var projectionMatrix = this.GetComponent<Camera>().projectionMatrix;
		var matrix = this.GetComponent<Camera>().worldToCameraMatrix;
		var planePosition = matrix.MultiplyPoint (plane.position);
		var planeNormal = matrix.MultiplyVector (-Vector3.up);
		planeNormal.Normalize ();
		var clipPlane = (Vector4)planeNormal;
		// w = -n·p makes the plane pass through planePosition in camera space.
		clipPlane.w = -Vector3.Dot (planeNormal, planePosition);
		this.GetComponent<Camera>().projectionMatrix = CalculateObliqueMatrix (projectionMatrix, clipPlane);
	}
}
