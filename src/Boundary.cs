/*
 * Serializable pair of 2D corners, min and max, both starting at zero.
 */
using UnityEngine;
using System;

[Serializable]
public partial class Boundary
{
	public Boundary ()
	{
		this.min = Vector2.zero;
		this.max = Vector2.zero;
	}

	public Vector2 min = Vector2.zero;
	public Vector2 max = Vector2.zero;
}
