/*
 * Drives a two-wheel vehicle from the Vertical and Horizontal input axes, applying rear torque and
 * front steering, spinning and repositioning the wheel meshes, and leaning the body sideways while
 * steering.
 */
using System;
using UnityScript.Lang;
using UnityEngine;

[Serializable]
public class CarHandling : MonoBehaviour
{
	public WheelCollider frontWheelCollider;
	public WheelCollider backWheelCollider;
	public Transform frontWheelTransform;
	public Transform backWheelTransform;
	public float motorPower;
	public float maxSteerAngle;
	public Vector3 centerOfMass;
	private float backWheelRotation;
	private float frontWheelRotation;

	public CarHandling () 
	{
		motorPower = 50;
		maxSteerAngle = 10;
	}

	public virtual void Start()
	{
		base.rigidbody.centerOfMass = centerOfMass;
	}

	/// <summary>
	/// Places a wheel mesh on the ground. When the collider touches, local y is shifted by the
	/// mesh's height above the contact point along the car's up, minus the radius; otherwise the
	/// whole local position is replaced by the full suspension drop.
	/// </summary>
	public virtual void UpdateWheelHeight( Transform wheelTransform, WheelCollider collider )
	{
		var localPos = wheelTransform.localPosition;
		var wheelHit = default( WheelHit );
		if ( collider.GetGroundHit( out wheelHit ) )
		{
			localPos.y -= ( Vector3.Dot( ( wheelTransform.position - wheelHit.point ), transform.up ) - collider.radius );
		}
		else
		{
			localPos = ( (-Vector3.up) * collider.suspensionDistance );
		}
		wheelTransform.localPosition = localPos;
	}

	public virtual void Update()
	{
		var dt = Time.deltaTime;
		var vAxis = Input.GetAxis( "Vertical" );
		var hAxis = ( Input.GetAxis( "Horizontal" ) * maxSteerAngle );
		backWheelCollider.motorTorque = ( vAxis * motorPower );
		frontWheelCollider.steerAngle = hAxis;
		// rpm times 360/60 gives degrees per second, so 60 rpm at dt 0.02 adds 7.2 degrees, and
		// Repeat keeps the angle in the range 0 to 360.
		frontWheelRotation = Mathf.Repeat( ( frontWheelRotation + ( ( ( dt * frontWheelCollider.rpm ) * 360 ) / 60 ) ), 360 );
		backWheelRotation = Mathf.Repeat( ( backWheelRotation + ( ( ( dt * backWheelCollider.rpm ) * 360 ) / 60 ) ), 360 );
		frontWheelTransform.localRotation = Quaternion.Euler( frontWheelRotation, hAxis, 0 );
		backWheelTransform.localRotation = Quaternion.Euler( backWheelRotation, 0, 0 );
		UpdateWheelHeight( frontWheelTransform, frontWheelCollider );
		UpdateWheelHeight( backWheelTransform, backWheelCollider );
		if ( ( hAxis != 0 ) )
		{
			var tiltAngles = transform.eulerAngles;
			// Full right input leans the body to -15 degrees of roll, and no steering input levels
			// it back to 0.
			tiltAngles.z = ( -Input.GetAxis( "Horizontal" ) * 15 );
			this.transform.eulerAngles = tiltAngles;
		}
		else
		{
			var levelAngles = transform.eulerAngles;
			levelAngles.z = 0;
			this.transform.eulerAngles = levelAngles;
		}
	}

	public virtual void Main()
	{
	}

}
