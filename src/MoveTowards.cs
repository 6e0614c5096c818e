using System;
using UnityEngine;

[Serializable]
public class MoveTowards : MonoBehaviour
{
	public Transform target;
	public float speed;

	public virtual void Update()
	{
		// Steps at most speed * deltaTime toward the target each frame and stops on it.
		transform.position = Vector3.MoveTowards( transform.position, target.position, speed * Time.deltaTime );
	}

}
