/*
 * While any collider other than terrain or rock stays in this trigger, pushes the assigned object
 * along its own forward axis.
 */
using System;
using UnityEngine;

[Serializable]
public class EL3D_Booster : MonoBehaviour
{
    public float powerforce;
    public GameObject toApply;

    public virtual void OnTriggerStay(Collider collider)
    {
        if (collider.tag != "Terrain" && collider.tag != "Rock")
            toApply.rigidbody.AddForce(toApply.transform.forward * powerforce, UnityEngine.ForceMode.Force);
    }

    public virtual void Main()
    {
    }
}
