/*
 * Keeps this object above or below a target by copying the target's x and z position each frame
 * while followTarget is on, leaving its own height unchanged.
 */
using System;
using UnityEngine;


[Serializable]
public partial class Follow : MonoBehaviour
{
    public bool followTarget;
    public bool LookTarget;
    public GameObject target;

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        if (target && followTarget)
        {
            Vector3 position = gameObject.transform.position;
            position.x = target.gameObject.transform.position.x;
            position.z = target.gameObject.transform.position.z;
            gameObject.transform.position = position;
        }
    }
}
