/*
 * Handles a main-menu button along with menu-wide housekeeping. Awake shows or hides the music
 * player from the Music preference, Start records map 1 as current, and Update refreshes the cash
 * label and quits on Escape. The mouse handlers swap between the normal and selected textures, and
 * a release runs action_perform_on_btns for the button named by btn_type.
 */
using System;
using UnityEngine;


[Serializable]
public partial class GameStarter : MonoBehaviour
{
    public string btn_type;
    public GUITexture BtnGuiTexture;
    public Texture2D normalBtnImage;
    public Texture2D SelecterBtnImage;
    public GameObject Music_Player;
    public GUIText Cash;
    public GameObject BikeCamera;
    /// <summary>
    /// Static, so it keeps its value across scene loads; the level selection back button sets it to
    /// false.
    /// </summary>
    public static bool showStory = true;
    public Vector3 pos;
    public Vector3 rot;

    public virtual void Awake()
    {
        CheckMusicPlayer();
    }

    public virtual void SetBikePosition()
    {
        BikeCamera.gameObject.transform.localPosition = pos;
        // Position is set relative to the parent, while rotation is set in world space.
        BikeCamera.gameObject.transform.eulerAngles = rot;
    }

    public virtual void Start()
    {
        PlayerPrefs.SetInt("CurrentMap", 1);
    }

    public virtual void Update()
    {
        Cash.text = PlayerPrefs.GetInt("Cash").ToString();
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
        }
    }

    public virtual void CheckMusicPlayer()
    {
        Debug.Log("Music: " + PlayerPrefs.GetInt("Music"));
        // A stored 1 means music is off; a missing key reads as 0, so music plays by default.
        if (PlayerPrefs.GetInt("Music") == 1)
            Music_Player.SetActive(false);
        else
            Music_Player.SetActive(true);
    }

    public virtual void OnMouseEnter()
    {
        BtnGuiTexture.texture = SelecterBtnImage;
    }

    public virtual void OnMouseExit()
    {
        BtnGuiTexture.texture = normalBtnImage;
    }

    public virtual void OnMouseDown()
    {
        BtnGuiTexture.texture = SelecterBtnImage;
    }

    public virtual void OnMouseUp()
    {
        action_perform_on_btns();
        BtnGuiTexture.texture = normalBtnImage;
    }

    public virtual void action_perform_on_btns()
    {
        // Each check is separate, but btn_type can match only one of them.
        if (btn_type == "Play")
        {
            Debug.Log("Play");
            Application.LoadLevel("LevelSelection");
        }

        if (btn_type == "More")
        {
            Debug.Log("More");
            Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
        }
        if (btn_type == "Rate")
        {
            Debug.Log("Rate");
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.examplestudio.frontierCommandoWar");
        }
        if (btn_type == "Buy")
        {
            UnityAdsHelper.ShowAd();
        }
        if (btn_type == "Skip")
        {
            EnableControls();
        }
    }
    
    public virtual void EnableControls()
    {
        ((ChangeCameraPositions)FindObjectOfType(typeof(ChangeCameraPositions))).EnableControls();
    }
}
