/*
 * Drives one pause-menu button: hover and press swap its texture, and release runs the action
 * picked by btn_type, while SetObjects toggles the pause menu and wave-end camera against the
 * player camera, controls and HUD.
 */
using UnityEngine;

[System.Serializable]
public class PauseMenuController : MonoBehaviour {

	public string btn_type;
	public GUITexture BtnGuiTexture;
	public Texture2D normalBtnImage;
	public Texture2D SelecterBtnImage;
	
	public GameObject pauseMenu;
	public GameObject player;
	public GameObject playerCam;
	public GameObject WaveEndCamera;
	public GameObject controls;
	public GameObject Hud;
	
	public virtual void OnEnable (){
		
		SetObjects(false);
	}

	// Use this for initialization
	public virtual void Start (){
		
		
		SetObjects(false);
	}
	
	/// <summary>
	/// Passing true shows the gameplay objects and hides the menu and wave-end camera, and false
	/// does the reverse.
	/// </summary>
	public virtual void SetObjects (bool val){
		
		pauseMenu.SetActive(!val);
		playerCam.SetActive(val);
		controls.SetActive(val);
		Hud.SetActive(val);
		WaveEndCamera.SetActive(!val);
	}

	public virtual void OnMouseEnter (){
		BtnGuiTexture.texture = SelecterBtnImage;
	}
	
	public virtual void OnMouseExit (){
		BtnGuiTexture.texture = normalBtnImage;
	}
	
	public virtual void OnMouseDown (){
		BtnGuiTexture.texture = SelecterBtnImage;
	}
	
	public virtual void OnMouseUp (){
		action_perform_on_btns();
		BtnGuiTexture.texture = normalBtnImage;
	}
	
	/// <summary>
	/// Each matching branch first sets Time.timeScale back to 1 so the resumed or reloaded scene
	/// runs at normal speed, and an unmatched btn_type does nothing.
	/// </summary>
	public virtual void action_perform_on_btns (){
		if(btn_type == "btn_Resume"){
			Time.timeScale = 1;
			SetObjects(true);
		}
		if(btn_type == "btn_Restart"){
			Time.timeScale = 1;
			Application.LoadLevel(Application.loadedLevelName);
		}
		if(btn_type == "btn_Home"){
			Time.timeScale = 1;
			GameStarter.showStory = false;
			Application.LoadLevel("Story");
		}
		
	}
}
