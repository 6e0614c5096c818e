/*
 * Turns this object toward Target each frame, easing with Slerp at RotationSpeed. adVector is
 * added to the unit direction, so for a level target (0, 0.5, 0) tilts the aim upward by about 27
 * degrees.
 */
using UnityEngine;

[System.Serializable]
public partial class LookTowards : MonoBehaviour
{
    public GameObject Target;
    public float RotationSpeed;
    public Quaternion _lookRotation;
    public Vector3 _direction;
    public Vector3 adVector;
    
    public virtual void Update()
    {
        _direction = (Target.gameObject.transform.position - transform.position).normalized;
        _lookRotation = Quaternion.LookRotation(_direction + adVector);
        transform.rotation = Quaternion.Slerp(transform.rotation, _lookRotation, Time.deltaTime * RotationSpeed);
    }
    
    public virtual void StopLooking()
    {
        ((LookTowards)gameObject.GetComponent(typeof(LookTowards))).enabled = false;
    }

    public void OnDisable()
    {
        gameObject.transform.SendMessage("Resume", SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>
    /// Enabling an already enabled component does not call this again, so repeated enabling sends
    /// Pause only once.
    /// </summary>
    public void OnEnable()
    {
        gameObject.transform.SendMessage("Pause", SendMessageOptions.DontRequireReceiver);
    }
}
