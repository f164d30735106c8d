/*
 * Eases this object's position toward a target's position every physics step.
 */
using System;
using UnityEngine;

[Serializable]
public class CameraMovement : MonoBehaviour
{
    public Transform target;
    public float smooth;

    public CameraMovement()
    {
        smooth = 1.5f;
    }

    public virtual void FixedUpdate()
    {
        // With 0.02 s steps and smooth 1.5, each step closes 3% of the remaining gap.
        transform.position = Vector3.Lerp(transform.position, target.position, Time.deltaTime * smooth);
    }

    public virtual void Main()
    {
    }
}
