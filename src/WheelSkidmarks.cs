using System;
using UnityEngine;

/// <summary>
/// Added as "Wheel Skidmarks" to every WheelCollider by Skidmarks.LateUpdate. While the wheel's
/// ground hit slips, each frame adds a section to the scene's skid marks.
/// </summary>
[Serializable]
public class WheelSkidmarks : MonoBehaviour
{
	public float startSlipValue;
	private WheelCollider wheel;
	private Skidmarks skidmarks;
	private int lastSkidmark;

	public WheelSkidmarks () 
	{
		startSlipValue = 0.4f;
		lastSkidmark = -1;
	}

	public virtual void Start()
	{
		wheel = (WheelCollider)GetComponent( typeof( WheelCollider ) );
		skidmarks = (Skidmarks)FindObjectOfType( typeof( Skidmarks ) );
	}

	public virtual void Update()
	{
		var hit = default( WheelHit );
		if ( wheel.GetGroundHit( out hit ) )
		{
			// The stronger slip past startSlipValue becomes the intensity, which AddSkidMark clamps to 1.
			var slip = Mathf.Max( Mathf.Abs( hit.sidewaysSlip ), Mathf.Abs( hit.forwardSlip ) );
			if ( slip > startSlipValue )
			{
				lastSkidmark = skidmarks.AddSkidMark( hit.point, hit.normal, slip - startSlipValue, lastSkidmark );
				return;
			}
		}
		// Not slipping or in the air: the strip ends, and the next mark starts a new one.
		lastSkidmark = -1;
	}

}
