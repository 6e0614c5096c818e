/*
 * Enemy or civilian unit that counts down to periodic shots at the player, takes damage, and on
 * death grants score, advances a shared progress bar and spawns leftovers and effects. Hit details
 * arrive through the one-line setters (HeadShot, BodyShot, MeleeAttack, ShootingAvailable,
 * EnemyDied) before GotHit or Die reads them. Once isEnemyAlive is false, Update calls Die every
 * frame, so each one-time step in Die is guarded by its own flag.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using UnityScript.Lang;
using UnityEngine.UI;

[Serializable]
public class Enemy : MonoBehaviour
{
	private bool isEnemyAlive;
	[HideInInspector]
	public bool isShootingAvailable;
	public int enemeyHealth;
	public Sprite[] healthBarTex;
	public GameObject healthBarObj;
	private bool isHeadShot;
	private bool isBodyShot;
	private bool isMeleeAttack;
	[Tooltip("Enemy will shuffle b/w hide and show to shoot at player after gaps.")]
	public bool pauseShooting;
	[Tooltip("If PauseShooting is selected, you must assign some non zero value it.")]
	public int InitialRange;
	[Tooltip( "If PauseShooting is selected, you must assign some non zero value it. So that each enemy has his own pause timing." )]
	public int PauseTime;
	public int shootingRate;
	private float time;
	public float dieInTime;
	[HideInInspector]
	public Transform playerPosition;
	[Tooltip("Just a spectator enemy, will do nothing")]
	public bool doNothing;
	public GameObject bullet;
	public AudioClip fireSound;
	public AudioClip BulletHitSound;
	public AudioClip BatHitSound;
	public AudioClip headShot;
	public GameObject Muzzle;
	[HideInInspector]
	public EnemyAnimationController animController;
	public GameObject bloodSplash;
	public GameObject tankExplsoion;

	public Image progressBar;
	public float progressAmount;
	/// <summary>
	/// Starts true and means progress is still owed; Die clears it after adding, which is the
	/// reverse of the AddProgress flag with the same name.
	/// </summary>
	private bool addProgressOnce;

	public GameObject LeftOvers;
	private bool pickObjectOnce;
	public GameObject LeftOverProgress;
	private bool enableObjectOnce;

	public Enemy () 
	{
		isEnemyAlive = true;
		enemeyHealth = 100;
		shootingRate = 4;
		addProgressOnce = true;
		pickObjectOnce = true;
		enableObjectOnce = true;
	}

	public virtual void Awake()
	{
		animController = (EnemyAnimationController)gameObject.GetComponent( typeof( EnemyAnimationController ) );
	}

	public virtual void Start()
	{
		// The first shot comes after one full shootingRate interval.
		time = shootingRate;
		if ( !playerPosition )
		{
			playerPosition = GameObject.FindWithTag( "Player" ).transform;
		}
	}

	public virtual void Update()
	{
		if ( pauseShooting )
		{
			// PausedShooting sets pauseShooting false at once, so only one cycle runs at a time.
			StartCoroutine_Auto( PausedShooting (  ) );
		}
		if ( !doNothing && isShootingAvailable )
		{
			Shooting (  );
		}
		if ( !isEnemyAlive )
		{
			Die (  );
		}
	}

	public virtual IEnumerator PausedShooting()
	{
		pauseShooting = false;
		var rayCasterObj = (EnemyRaycaster)gameObject.GetComponentInChildren( typeof( EnemyRaycaster ) );
		// With PauseTime 3, range is 10 for 3 s, then InitialRange for 4 s, and then a new cycle
		// starts.
		rayCasterObj.Range = 10;
		yield return new WaitForSeconds( PauseTime );
		rayCasterObj.Range = InitialRange;
		yield return new WaitForSeconds( PauseTime + 1 );
		pauseShooting = true;
	}

	public virtual void ApplyAnimation( string val )
	{
		if ( ( isEnemyAlive && !( animController == null ) ) )
		{
			StartCoroutine_Auto( animController.EnemyStateController( val ) );
		}
	}

	public virtual void GotHit( int damage )
	{
		enemeyHealth -= damage;
		ChangeHealthbarImage (  );
		if ( ( enemeyHealth <= 0 ) )
		{
			// Dying is requested before isEnemyAlive is cleared, because ApplyAnimation ignores
			// requests once the enemy is dead.
			ApplyAnimation( "Dying" );
			EnemyDied( false );
		}
		if ( ( PlayerPrefs.GetInt( "Sound" ) == 0 ) )
		{
			HitSound (  );
		}
	}

	public virtual void HitSound()
	{
		// A melee hit plays the bat sound once and clears the flag; other hits use the bullet
		// sound.
		if ( isMeleeAttack )
		{
			base.audio.clip = BatHitSound;
			isMeleeAttack = false;
		}
		else
		{
			base.audio.clip = BulletHitSound;
		}
		base.audio.Play (  );
	}

	public virtual void ChangeHealthbarImage()
	{
		if ( !( healthBarObj == null ) )
		{
			if ( ( enemeyHealth <= 0 ) )
			{
				((SpriteRenderer)healthBarObj.gameObject.GetComponent( typeof( SpriteRenderer ) )).sprite = healthBarTex[0];
			}
			else
			{
				var digits = enemeyHealth.ToString (  );
				// Dropping the last digit gives health / 10: 75 gives "7" and sprite 7, 100 gives
				// 10, so the array needs 11 entries, and single-digit health maps to 0.
				digits = digits.Length > 1 ? digits.Remove( digits.Length - 1 ) : "0";
				((SpriteRenderer)healthBarObj.gameObject.GetComponent( typeof( SpriteRenderer ) )).sprite = healthBarTex[int.Parse( digits )];
			}
		}
	}

	public virtual void ShootingAvailable( bool val )
	{
		isShootingAvailable = val;
	}

	public virtual void EnemyDied( bool val )
	{
		isEnemyAlive = val;
	}

	public virtual void HeadShot( bool val )
	{
		isHeadShot = val;
	}

	public virtual void BodyShot( bool val )
	{
		isBodyShot = val;
	}

	public virtual void MeleeAttack( bool val )
	{
		isMeleeAttack = val;
	}

	public virtual void Shooting()
	{
		time -= Time.deltaTime;
		// Fires once the timer drops below zero, then restarts it, so a shootingRate of 4 gives a
		// shot about every 4 s.
		if ( !( ( time >= 0 ) ) )
		{
			if ( ( bullet != null ) )
			{
				StartCoroutine_Auto( FireBullet (  ) );
			}
			time = shootingRate;
		}
	}

	public virtual IEnumerator FireBullet()
	{
		var RayPoint = gameObject.transform.FindChild( "RayPoint" );
		// Spawns the bullet one unit from the RayPoint child toward the player, using RayPoint's
		// rotation.
		Instantiate( bullet, ( RayPoint.position + (playerPosition.position - RayPoint.position).normalized ), RayPoint.rotation );
		base.audio.clip = fireSound;
		base.audio.Play (  );
		Muzzle.SetActive( true );
		yield return new WaitForSeconds( 0.25f );
		Muzzle.SetActive( false );
	}

	public virtual void Die()
	{
		if ( gameObject.GetComponent( typeof( MoveTowards ) ) )
		{
			((MoveTowards)gameObject.GetComponent( typeof( MoveTowards ) )).enabled = false;
		}
		gameObject.SendMessage( "Stop", SendMessageOptions.DontRequireReceiver );
		// Die repeats every frame, so this flag limits the progress add, and the completion check,
		// to one time.
		if ( addProgressOnce )
		{
			if ( progressBar != null )
			{
				progressBar.fillAmount = progressBar.fillAmount + progressAmount;
				CheckIfProgressComplete (  );
			}
			addProgressOnce = false;
		}
		ApplyAnimation( "Dying" );
		if ( !( bloodSplash == null ) )
		{
			DyingSound (  );
			StartCoroutine_Auto( BloodSplash (  ) );
			// Scoring text and scheduled destruction happen here only when a bloodSplash is
			// assigned.
			Destroy( gameObject, dieInTime );
		}
		if ( !( LeftOvers == null ) && pickObjectOnce )
		{
			Instantiate( LeftOvers, transform.position, transform.rotation );
			if ( !( LeftOverProgress == null ) )
			{
				LeftOverProgress.SetActive( true );
			}
			pickObjectOnce = false;
		}
		if ( !( LeftOverProgress == null ) && enableObjectOnce )
		{
			LeftOverProgress.SetActive( true );
			enableObjectOnce = false;
		}
		if ( !( tankExplsoion == null ) )
		{
			ExplodeTank (  );
		}
		if ( ( gameObject.tag == "Civilian" ) )
		{
			Destroy( gameObject, dieInTime );
			gameObject.SendMessage( "Pause", SendMessageOptions.DontRequireReceiver );
		}
	}

	public virtual void CheckIfProgressComplete()
	{
		// A fill at or above 1 tells WaveManager that the wave is over.
		if ( !( progressBar.fillAmount < 1 ) )
		{
			GameObject.Find( "WaveManager" ).SendMessage( "ActionToPerformAfterWaveOver", true );
		}
	}

	public virtual void DyingSound()
	{
		DisplayHeadShotText (  );
		DisplayBodyShotText (  );
	}

	public virtual void DisplayHeadShotText()
	{
		// Headshots score 100 and body shots 10, but only for objects tagged Enemy. The on-screen
		// marker shows for any tag, and the flag is cleared so each display fires once.
		if ( isHeadShot )
		{
			if ( ( gameObject.tag == "Enemy" ) )
			{
				AddScore( 100 );
			}
			((GUITexture)GameObject.Find( "HeadshotText" ).GetComponent( typeof( GUITexture ) )).enabled = true;
			isHeadShot = false;
		}
	}

	public virtual void DisplayBodyShotText()
	{
		if ( isBodyShot )
		{
			if ( ( gameObject.tag == "Enemy" ) )
			{
				AddScore( 10 );
			}
			((GUITexture)GameObject.Find( "BodyShotScore" ).GetComponent( typeof( GUITexture ) )).enabled = true;
			isBodyShot = false;
		}
	}

	public virtual IEnumerator BloodSplash()
	{
		bloodSplash.SetActive( true );
		yield return new WaitForSeconds( 1.5f );
		// bloodSplash is checked again because the object may have been destroyed during the 1.5 s
		// wait.
		if ( bloodSplash )
		{
			bloodSplash.SetActive( false );
		}
	}

	public virtual void ExplodeTank()
	{
		Instantiate( tankExplsoion, transform.position, transform.rotation );
		// Clearing the tag stops the Enemy-tag scoring and the Civilian branch in Die. Disabling
		// this component stops Update, so Die is not called again.
		gameObject.tag = string.Empty;
		((Enemy)gameObject.GetComponent( typeof( Enemy ) )).enabled = false;
		((TankDestroyed)gameObject.GetComponent( typeof( TankDestroyed ) )).ChangeMaterial (  );
		((LookTowards)gameObject.GetComponentInChildren( typeof( LookTowards ) )).StopLooking (  );
	}

	public virtual void AddScore( int score )
	{
		// A missing Score key reads as 0, so the first award starts from zero.
		PlayerPrefs.SetInt( "Score", ( PlayerPrefs.GetInt( "Score" ) + score ) );
	}

	public virtual void Main()
	{
	}

}
