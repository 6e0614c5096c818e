using System;
using UnityEngine;

/// <summary>
/// The player's behaviour, on the object tagged Player: it receives the messages that the zoom
/// button (CanAim) and the wave manager's HealthRefill send.
/// </summary>
[Serializable]
public class Player : MonoBehaviour
{
	public Camera playerCamera;
	public float normalFieldOfView;
	public float aimFieldOfView;
	public int health;
	public int maxHealth;
	private bool isAiming;

	public Player () 
	{
		normalFieldOfView = 60;
		aimFieldOfView = 30;
		health = 100;
		maxHealth = 100;
	}

	public virtual void CanAim()
	{
		// Each call switches aiming: zoomed in while aiming, back out on the next call.
		isAiming = !isAiming;
		playerCamera.fieldOfView = isAiming ? aimFieldOfView : normalFieldOfView;
	}

	public virtual void HealthRefill()
	{
		health = maxHealth;
	}

}
