/*
 * Intro scene timer that loads scene 1 once timeremainingbis seconds, 8 by default, have passed
 * since Start; OnGUI draws nothing.
 */
using UnityEngine;
using System;

[Serializable]
public partial class Intro : MonoBehaviour
{
	public Intro ()
	{
		this.timeremainingbis = 8;
		this.virtualWidth = 1080f;
		this.virtualHeight = 1920f;
	}

	public int timeremainingbis;
	public int timeatbeginningbis;
	public Texture blackmask;
	public float virtualWidth;
	public float virtualHeight;
	public object matrix;
	
	public virtual void Start ()
	{
		matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, new Vector3 (Screen.width / virtualWidth, Screen.height / virtualHeight, 1f));
		
		timeatbeginningbis = (int)(Time.time);
	}
	
	public virtual void Update ()
	{
		// The start time is truncated to whole seconds, so starting at 3.7 s stores 3 and the
		// level loads just after 11 s, up to a second early.
		var timeremaining = timeremainingbis - (Time.time - timeatbeginningbis);
		if (timeremaining < 0) {
			Application.LoadLevel (1);
		}
	}
	
	public virtual void OnGUI ()
	{
	}
}
