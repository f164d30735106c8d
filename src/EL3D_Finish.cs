/*
 * Caches its audio source at start; it also holds a camera, a win flag and a static in-game GUI
 * reference.
 */
using System;
using UnityEngine;

[Serializable]
public class EL3D_Finish : MonoBehaviour
{
    [NonSerialized]
    public static EL3D_GUI_INGAME EL3D;
    AudioSource winsnd;
    public Camera mainCamera;
    public bool win;

    public virtual void Start()
    {
        winsnd = (AudioSource)GetComponent(typeof(AudioSource));
    }

    public virtual void Main()
    {
    }
}
