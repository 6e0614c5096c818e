/*
 * Draws an immediate-mode pause menu: a Pause button at top centre during play, and a box with
 * Resume and Quit buttons while showmainmenu is set. The cursor is locked during play and unlocked
 * while the menu shows. ShowMessage forwards timed centre-screen text to a LabelText.
 */
using UnityEngine;
using Boo.Lang;

[System.Serializable]
public partial class GameUI : MonoBehaviour
{
    public GUISkin skin;
    private bool showmainmenu;
    public LabelText TextLabel;
    public AudioClip menuSound;
    
    public virtual void Start()
    {
        // Takes the LabelText on this object when there is one; otherwise the inspector value
        // stays.
        if (GetComponent(typeof(LabelText))) TextLabel = (LabelText) GetComponent(typeof(LabelText));
    }
    
    public virtual void Update()
    {
    }
    
    public virtual void PauseGame()
    {
        if (!showmainmenu) showmainmenu = true;
        else showmainmenu = false;
    }
    
    public virtual void OnGUI()
    {
        if (skin)
        {
            GUI.skin = skin;
            skin.label.fontSize = 25;
            skin.label.alignment = TextAnchor.UpperLeft;
            // These later assignments win, so labels use size 15 unless the menu branch sets 25
            // again.
            skin.label.fontSize = 15;
            skin.label.alignment = TextAnchor.UpperLeft;
        }
        if (showmainmenu)
        {
            // On a screen 720 pixels high the box spans y 300 to 480, holding Resume at 360 and
            // Quit at 410, each 40 pixels high.
            GUI.Box(new Rect(0, Screen.height / 2 - 60, Screen.width, 180), "Mainmenu");
            Screen.lockCursor = false;
            if (skin) skin.label.fontSize = 25;
            if (GUI.Button(new Rect(Screen.width / 2 - 150, Screen.height / 2, 300, 40), "RESUME"))
            {
                AudioSource.PlayClipAtPoint(menuSound, Vector3.zero);
                showmainmenu = false;
            }
            if (GUI.Button(new Rect(Screen.width / 2 - 150, Screen.height / 2 + 50, 300, 40), "QUIT"))
            {
                AudioSource.PlayClipAtPoint(menuSound, Vector3.zero);
                showmainmenu = false;
                Application.Quit();
            }
        }
        else
        {
            Screen.lockCursor = true;
            if (GUI.Button(new Rect(Screen.width / 2 - 100, 20, 200, 30), "Pause")) PauseGame();
        }
    }
    
    public virtual void ShowMessage(string text, float time)
    {
        TextLabel.DrawTextCenterScreen(text, time);
    }
}
