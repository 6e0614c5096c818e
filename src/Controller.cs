/*
 * On-screen GUITexture button whose behaviour is chosen by the btn_type string. Pressing shows the
 * selected image, and releasing restores the normal image and then dispatches the action.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using Boo.Lang;
using UnityScript.Lang;

[Serializable]
public class Controller : MonoBehaviour
{
	public string btn_type;
	public GUITexture BtnGuiTexture;
	public Texture2D normalBtnImage;
	public Texture2D SelecterBtnImage;
	public GameObject pauseMenu;
	public GameObject ObjectiveBg;
	public GameObject ObjectiveTxt;
	public GameObject Hud;
	private bool ObjectiveFlag;
	private bool pauseController;

	public Controller () 
	{
		ObjectiveFlag = true;
	}

	public virtual void OnMouseEnter()
	{
	}

	public virtual void OnMouseExit()
	{
	}

	public virtual void OnMouseDown()
	{
		BtnGuiTexture.texture = SelecterBtnImage;
	}

	public virtual void OnMouseUp()
	{
		BtnGuiTexture.texture = normalBtnImage;
		action_perform_on_btns (  );
	}

	/// <summary>
	/// btn_type is matched exactly and case-sensitively. Only Pause changes game state; Right, Left
	/// and Reload only log, and any other value does nothing.
	/// </summary>
	public virtual void action_perform_on_btns()
	{
		if ( ( btn_type == "Fire" ) )
		{	
		}
		if ( ( btn_type == "Change" ) )
		{		
		}
		if ( ( btn_type == "Right" ) )
		{
			Debug.Log( "Right" );
		}
		if ( ( btn_type== "Left" ) )
		{
			Debug.Log( "Left" );
		}
		if ( ( btn_type== "Help" ) )
		{
		}
		if ( ( btn_type == "Pause" ) )
		{
			GameObject.Find( "AdsController" ).SendMessage( "ShowHeyZap", SendMessageOptions.DontRequireReceiver );
			// A timeScale of 0 freezes time-scaled updates until something sets it back; the pause
			// menu is shown after the ad request.
			Time.timeScale = 0;
			pauseMenu.SetActive( true );
		}
		if ( ( btn_type== "Reload" ) )
		{
			Debug.Log( "reload" );
		}
	}

	public virtual void ResetZoomBtn()
	{
	}

	public virtual void Main()
	{
	}

}
