/*
 * Keeps a wheel mesh on its WheelCollider. Each frame it raycasts down from the collider centre to
 * seat the mesh one radius above the ground, or at full suspension drop if nothing is hit, then
 * applies steering and accumulated spin.
 */
using System;
using UnityScript.Lang;
using UnityEngine;

[Serializable]
public class CarWheel : MonoBehaviour
{
	public WheelCollider CorrespondingCollider;
	private float RotationValue;

	public virtual void Update()
	{
		var hit = default( RaycastHit );
		var wheelCenter = CorrespondingCollider.transform.TransformPoint( CorrespondingCollider.center );
		if ( Physics.Raycast( wheelCenter, ( -CorrespondingCollider.transform.up ), out hit, CorrespondingCollider.suspensionDistance + CorrespondingCollider.radius ) )
		{
			transform.position = hit.point + ( CorrespondingCollider.transform.up * CorrespondingCollider.radius );
		}
		else
		{
			transform.position = wheelCenter - ( CorrespondingCollider.transform.up * CorrespondingCollider.suspensionDistance );
		}
		transform.rotation = CorrespondingCollider.transform.rotation * Quaternion.Euler( RotationValue, CorrespondingCollider.steerAngle, 0 );
		// rpm times 6 is degrees per second (360/60), so 100 rpm spins 600 degrees a second.
		RotationValue += CorrespondingCollider.rpm * 6 * Time.deltaTime;
		var wheelHit = default( WheelHit );
		CorrespondingCollider.GetGroundHit( out wheelHit );
	}

	public virtual void Main()
	{
	}

}
