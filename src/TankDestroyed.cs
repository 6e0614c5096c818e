/*
 * Swaps its object's renderer material to destroyedMaterial when ChangeMaterial is called.
 */
using System;
using UnityEngine;

[Serializable]
public class TankDestroyed : MonoBehaviour
{
	public Material destroyedMaterial;

	public virtual void ChangeMaterial()
	{
		base.renderer.material = destroyedMaterial;
	}

}
