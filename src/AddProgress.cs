/*
 * Trigger checkpoint that, on the first qualifying entry, advances a UI fill bar, flashes a banner
 * for 1.5 s, plays a sound, adds cash in PlayerPrefs and reports to the object named WaveManager.
 * The sequence runs once, because the collider is disabled and addProgressOnce is set true, and a
 * null progressBar skips all of it.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using UnityScript.Lang;
using UnityEngine.UI;

[Serializable]
public class AddProgress : MonoBehaviour
{
	public float progressAmount;
	public bool addProgressOnce;
	public int cashToAdd;

	public Image progressBar;
	public GameObject WellDoneBanner;

	public AddProgress () 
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
		if ( ( ( !addProgressOnce ) && ( progressBar != null ) ) )
		{
			base.collider.enabled = false;
			// Four checkpoints of 0.25 each bring the bar to 1, which CheckIfProgressComplete
			// treats as the wave being over.
			progressBar.fillAmount = progressBar.fillAmount + progressAmount;
			StartCoroutine_Auto( ShowBanner (  ) );
			PlaySound (  );
			AddCash ( cashToAdd );
			IncrementCheckPost (  );
			CheckIfProgressComplete (  );
			addProgressOnce = true;
		}
	}

	public virtual IEnumerator ShowBanner()
	{
		WellDoneBanner.gameObject.SetActive( true );
		yield return new WaitForSeconds( 1.5f );
		WellDoneBanner.gameObject.SetActive( false );
	}

	public virtual void PlaySound()
	{
		if ( ( PlayerPrefs.GetInt( "Sound" ) == 0 ) )
		{
			base.audio.Play (  );
		}
	}

	public virtual void AddCash( int qty )
	{
		// This tests the cashToAdd field, not qty, so a zero field skips the add.
		if ( ( cashToAdd != 0 ) )
		{
			PlayerPrefs.SetInt( "Cash", ( PlayerPrefs.GetInt( "Cash" ) + qty ) );
		}
	}

	public virtual void IncrementCheckPost()
	{
		GameObject.Find( "WaveManager" ).SendMessage( "SetPostCounterAfterCheckPost" );
	}

	public virtual void CheckIfProgressComplete()
	{
		if ( !( progressBar.fillAmount < 1 ) )
		{
			GameObject.Find( "WaveManager" ).SendMessage( "ActionToPerformAfterWaveOver", true );
		}
	}

	public virtual void Main()
	{
	}

}
