/*
 * Holds start and end object references; its start, per-frame and main hooks do nothing.
 */
using System;
using UnityEngine;

[Serializable]
public class EL3D_Elevator : MonoBehaviour
{
    public GameObject start;
    public GameObject end;

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }

    public virtual void Main()
    {
    }
}
