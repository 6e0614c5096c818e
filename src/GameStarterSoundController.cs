/*
 * A toggle button for the Music or Sound preference, chosen by btn_type, where a stored 0 means on
 * and 1 means off. Awake reads the preference into musicFlag and sets the texture; for Sound it
 * also activates or deactivates the sound object. A release flips musicFlag and writes it back
 * through action_perform_on_btns.
 */
using UnityEngine;

[System.Serializable]
public partial class GameStarterSoundController : MonoBehaviour
{
    public string btn_type;
    public GameObject sound;
    public Texture2D onNorml;
    public Texture2D offNorml;
    public Texture2D onClick;
    public Texture2D offClick;
    public int musicFlag = 1;

    public virtual void Awake()
    {
        // Writing back the value just read stores the key as 0 when it was missing, since GetInt
        // returns 0 for absent keys.
        PlayerPrefs.SetInt("Music", PlayerPrefs.GetInt("Music"));
        PlayerPrefs.SetInt("Sound", PlayerPrefs.GetInt("Sound"));
        musicFlag = PlayerPrefs.GetInt(btn_type);
        if (musicFlag == 0)
        {
            if (btn_type == "Sound")
            {
                sound.SetActive(true);
            }
            guiTexture.texture = onNorml;
        }
        else
        {
            if (btn_type == "Sound")
            {
                sound.SetActive(false);
            }
            guiTexture.texture = offNorml;
        }
    }

    public virtual void OnMouseDown()
    {
        if (musicFlag == 0)
            guiTexture.texture = onClick;
        else
            guiTexture.texture = offClick;
    }

    public virtual void OnMouseUp()
    {
        if (musicFlag == 1)
        {
            guiTexture.texture = onNorml;
            if (btn_type == "Sound")
            {
                sound.SetActive(true);
            }
            musicFlag = 0;
        }
        else
        {
            guiTexture.texture = offNorml;
            if (btn_type == "Sound")
            {
                sound.SetActive(false);
            }
            musicFlag = 1;
        }
        action_perform_on_btns();
    }
    
    public virtual void action_perform_on_btns()
    {
        if (btn_type == "Music")
        {
            PlayerPrefs.SetInt("Music", musicFlag);
        }
        // The Sound button writes its new flag to both the Music and the Sound keys.
        if (btn_type == "Sound")
        {
            PlayerPrefs.SetInt("Music", musicFlag);
            PlayerPrefs.SetInt("Sound", musicFlag);
        }
    }
}
