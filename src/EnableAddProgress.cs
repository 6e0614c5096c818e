/*
 * On trigger entry, activates the linked AddProgress object, disables its own collider so it fires
 * once, and sends NextTarget up the entering object's hierarchy and to the object named Pointer.
 */
using System;
using UnityEngine;

[Serializable]
public class EnableAddProgress : MonoBehaviour
{
	public GameObject AddProgress;

	public EnableAddProgress () 
	{
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void OnTriggerEnter( Collider other )
	{
		this.AddProgress.SetActive( true );
		base.collider.enabled = false;
		other.gameObject.SendMessageUpwards( "NextTarget", SendMessageOptions.DontRequireReceiver );
		GameObject.Find( "Pointer" ).SendMessage( "NextTarget", SendMessageOptions.DontRequireReceiver );
	}

	public virtual void Main()
	{
	}

}
