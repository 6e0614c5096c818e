/*
 * Drives an enemy's engage-or-idle state each frame from its distance to a target and a
 * line-of-sight ray. Update turns toward the target while it is within Range and hands off to
 * MoveRay. MoveRay raycasts toward the target and reports the outcome up the hierarchy through
 * ApplyAnimation and ShootingAvailable messages. The parent's LookTowards component is switched on
 * and off to match, unless alwaysLookTowards is set. Both methods assume target is assigned, and
 * that the object has a parent carrying LookTowards when alwaysLookTowards is false.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Timers;
using UnityEngine;

[Serializable]
public partial class EnemyRaycaster : MonoBehaviour
{
    public GameObject target;
    public int Range;
    public int layerMask;

    public bool isRayhit;
    public float speed = 50;
    public RaycastHit hit;
    public bool alwaysLookTowards;
    public RaycastHit hitt;

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        // With Range 30, a distance of 25 takes the engage branch and 35 takes the idle branch;
        // exactly 30 counts as out of range.
        float distance = Vector3.Distance(target.transform.position, gameObject.transform.position);
        if (distance < Range)
        {
            transform.LookAt(target.transform);
            // Slerp with factor 3 * deltaTime eases toward the look rotation; at 60 fps that
            // closes 5% of the remaining angle per frame.
            gameObject.transform.rotation = Quaternion.Slerp(gameObject.transform.rotation, Quaternion.LookRotation(target.transform.position - gameObject.transform.position), 3 * Time.deltaTime);
            MoveRay();
        }

        else
        {
            transform.SendMessageUpwards("ApplyAnimation", "Idle", SendMessageOptions.DontRequireReceiver);
            transform.SendMessageUpwards("ShootingAvailable", false, SendMessageOptions.DontRequireReceiver);

            if (!alwaysLookTowards)
                ((LookTowards)gameObject.transform.parent.GetComponent(typeof(LookTowards))).enabled = false;

            if (gameObject.transform.parent.gameObject.tag == "Civilian")
            {

            }
        }
    }

    public virtual void MoveRay()
    {
        Vector3 fwd = target.transform.position - transform.position;

        // A ray that hits nothing within 1000 units sends no messages, so the previous Firing or
        // Idle state stays in place.
        if (Physics.Raycast(transform.position, fwd, out hitt, 1000))
        {
            Debug.DrawRay(transform.position, fwd);
            // Only a first hit tagged Player counts as clear line of sight; any other collider in
            // between makes the enemy idle.
            if (hitt.collider.gameObject.tag == "Player")
            {
                StartCoroutine(WaitForRayCast());
                transform.SendMessageUpwards("ApplyAnimation", "Firing", SendMessageOptions.DontRequireReceiver);
                transform.SendMessageUpwards("ShootingAvailable", true, SendMessageOptions.DontRequireReceiver);

                if (!alwaysLookTowards)
                    ((LookTowards)gameObject.transform.parent.GetComponent(typeof(LookTowards))).enabled = true;

                if (gameObject.transform.parent.gameObject.tag == "Civilian")
                {
                }
            }
            else
            {
                transform.SendMessageUpwards("ApplyAnimation", "Idle", SendMessageOptions.DontRequireReceiver);
                transform.SendMessageUpwards("ShootingAvailable", false, SendMessageOptions.DontRequireReceiver);

                if (!alwaysLookTowards)
                    ((LookTowards)gameObject.transform.parent.GetComponent(typeof(LookTowards))).enabled = false;
            }
        }
    }

    public virtual IEnumerator WaitForRayCast()
    {
        yield return new WaitForSeconds(2);
    }
}
