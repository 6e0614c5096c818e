/*
 * Types out a GUIText one character at a time. Start stores the authored text, blanks the label
 * and starts TypeText, which appends a letter every letterPause seconds, so five letters at 0.2 s
 * take about one second.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using Boo.Lang.Runtime;
using Boo.Lang;
using UnityScript.Lang;

[Serializable]
public class AutoTypeText : MonoBehaviour
{
	public float letterPause;
	public AudioClip sound;
	private string word;

	public AutoTypeText () 
	{
		letterPause = 0.2f;
	}

	public virtual void Start()
	{
		word = this.guiText.text;
		this.guiText.text = string.Empty;
		StartCoroutine_Auto( TypeText (  ) );
	}

	public virtual IEnumerator TypeText()
	{
		var index = 0;
		var letters = word.ToCharArray();
		var letterCount = letters.Length;
		while ( index < letterCount )
		{
			this.guiText.text = this.guiText.text + letters[index];
			// The click plays only when the Music pref reads 0 and a clip is assigned.
			if ( ( PlayerPrefs.GetInt( "Music" ) == 0 ) && sound )
			{
				Debug.Log( "Sound" );
				base.audio.PlayOneShot( sound );
			}
			yield return new WaitForSeconds( letterPause );
			++index;
		}
	}

	public virtual void Main()
	{
	}

}
