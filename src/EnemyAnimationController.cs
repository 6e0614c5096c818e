/*
 * Plays enemy animation clips, named by fields, for Idle, Firing or Dying requests. A stationary
 * enemy just plays the matching clip. A moving one (isMoving) answers its first Firing by playing
 * moveTo and stepping toward targetPosition, and only after 2.2 s does stopMoving let later Firing
 * requests play the firing clip. An Idle after such a move plays moveBack and steps toward
 * intialPosition for 2 s before idling and resetting both flags.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityScript.Lang;
using UnityEngine;

[Serializable]
public class EnemyAnimationController : MonoBehaviour
{
	public Animation anim;
	public bool isOnStart;
	public string before;
	public string idle;
	public string firing;
	public string dying;
	public bool isMoving;
	public string moveTo;
	public string moveBack;
	public Vector3 intialPosition;
	public Vector3 targetPosition;
	private bool hasMove;
	private bool stopMoving;
	public string enemyState;

	public EnemyAnimationController () 
	{
		enemyState = "Idle";
	}

	public virtual void Awake()
	{
		anim = GetComponent<Animation>();
	}

	public virtual void Start()
	{
		if ( isOnStart )
		{
			// The intro clip plays once, and while isOnStart stays set, Idle requests never
			// replace it.
			anim[before].wrapMode = WrapMode.Once;
			anim.Play( before );
		}
		else
		{
			anim.Play( idle );
		}
	}

	public virtual void setAnimation( string animationName )
	{
		enemyState = animationName;
	}

	public virtual void ChangeIdleAnimation()
	{
		idle = "MG_Combat_mode_staynig";
	}

	public virtual IEnumerator EnemyStateController( string animName )
	{
		if ( !isMoving )
		{
			if ( ( animName == "Idle" ) )
			{
				if ( !isOnStart )
				{
					anim.Play( idle );
				}
			}
			else
			{
				if ( ( animName== "Firing" ) )
				{
					if ( ( gameObject.tag == "Enemy" ) )
					{
						// Enemy-tagged units fire at half clip speed.
						anim.animation[firing].speed = 0.5f;
					}
					anim.Play( firing );
				}
				else
				{
					if ( ( animName == "Dying" ) )
					{
						anim.Play( dying );
					}
				}
			}
		}
		else
		{
			if ( ( animName == "Idle" ) )
			{
				if ( !isOnStart )
				{
					if ( hasMove )
					{
						anim.Play( moveBack );
						// Lerp runs once per call and moves only a fraction dt * 1.5 of the way,
						// so at dt 0.02 it covers 3%, not the full distance.
						transform.position = Vector3.Lerp( transform.position, intialPosition, Time.deltaTime * 1.5f );
						yield return new WaitForSeconds( 2 );
						anim.Play( idle );
						hasMove = false;
						stopMoving = false;
					}
					else
					{
						anim.Play( idle );
						stopMoving = false;
					}
				}
			}
			else
			{
				if ( ( animName == "Firing" ) )
				{
					if ( !stopMoving )
					{
						anim.Play( moveTo );
						transform.position = Vector3.Lerp( transform.position, targetPosition, Time.deltaTime * 1.5f );
						hasMove = true;
						yield return new WaitForSeconds( 2.2f );
						stopMoving = true;
					}
					else
					{
						anim.animation[firing].speed = 0.5f;
						anim.Play( firing );
					}
				}
				else
				{
					if ( ( animName == "Dying" ) )
					{
						anim.Play( dying );
					}
				}
			}
		}
	}

	public virtual void Main()
	{
	}

}
