using System;
using UnityEngine;
using Boo.Lang.Runtime;
using Boo.Lang;
using UnityScript.Lang;

[Serializable]
public partial class ChangeCameraPositions : MonoBehaviour
{
	[HideInInspector]
	public int Position;
	private int TotalPositions;
	public GameObject[] envoirnments;
	public Vector3[] cameraPositions;
	public Vector3[] cameraRotations;
	public GameObject Controls;
	public GameObject skipBtn;

	public ChangeCameraPositions () 
	{
		TotalPositions = 2;
	}

	public virtual void Start()
	{
		UnityAdsHelper.ShowAd();
		// Coming back from level selection or Home opens the menu without the story.
		if ( !GameStarter.showStory )
		{
			EnableControls (  );
		}
	}

	public virtual void NetworkTest()
	{
	}

	public virtual void Update()
	{
		// On Android the back button maps to Escape.
		if ( Input.GetKey( KeyCode.Escape ) )
		{
			Application.Quit (  );
		}
	}

	/// <summary>
	/// Each call advances one step. Positions 1..TotalPositions show an environment and camera
	/// pose. Past the last step only the controls are enabled, and Position keeps growing.
	/// </summary>
	public virtual void ChangePosition()
	{
		Position++;
		if ( Position > TotalPositions )
		{
			EnableControls (  );
		}
		if ( Position <= TotalPositions )
		{
			ActivateEnvoirnments( Position );
			ChangeCameraPosition( Position );
			ChangeCameraRotation( Position );
		}
	}

	public virtual void ActivateEnvoirnments( int position )
	{
		// Inclusive of TotalPositions. envoirnments, cameraPositions and cameraRotations need
		// TotalPositions + 1 entries (3 by default). Only the entry at position stays active.
		for ( int i = 0; i <= TotalPositions; ++i )
		{
			if ( ( i == position ) )
			{
				envoirnments[i].SetActive( true );
			}
			else
			{
				envoirnments[i].SetActive( false );
			}
		}
	}

	public virtual void ChangeCameraPosition( int position )
	{
		gameObject.transform.position = cameraPositions[position];
	}

	public virtual void ChangeCameraRotation( int position )
	{
		gameObject.transform.eulerAngles = cameraRotations[position];
	}

	/// <summary>
	/// Ends the story on the last step: its environment and camera pose, the last story hidden,
	/// the menu controls shown and skip hidden. Position never steps back below the last step.
	/// </summary>
	public virtual void EnableControls()
	{
		if ( Position < TotalPositions )
		{
			Position = TotalPositions;
		}
		ActivateEnvoirnments( TotalPositions );
		ChangeCameraPosition( TotalPositions );
		ChangeCameraRotation( TotalPositions );
		HideLastStory (  );
		Controls.SetActive( true );
		skipBtn.SetActive( false );
	}

	public virtual void HideLastStory()
	{
		// The last environment must hold children named story_3 and Text_3 with these components.
		var story = envoirnments[TotalPositions].transform.FindChild( "story_3" );
		((GUITexture)story.GetComponent( typeof( GUITexture ) )).enabled = false;
		((Fader)story.GetComponent( typeof( Fader ) )).enabled = false;
		var text = envoirnments[TotalPositions].transform.FindChild( "Text_3" );
		((GUIText)text.GetComponent( typeof( GUIText ) )).enabled = false;
		if ( text.GetComponent( typeof( AudioSource ) ) )
		{
			((AudioSource)text.GetComponent( typeof( AudioSource ) )).enabled = false;
		}
	}

	public virtual void Main()
	{
	}

}
