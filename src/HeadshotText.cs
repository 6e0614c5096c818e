/*
 * Plays a sound once each time another script enables this object's GUITexture, then hides the
 * texture after waitTime seconds. playSound blocks repeats until Hide has run, and the sound plays
 * only when the Sound preference is 0.
 */
using System;
using System.Collections;
using UnityEngine;


[Serializable]
public partial class HeadshotText : MonoBehaviour
{
    public float waitTime;
    private bool playSound = true;
    
    public virtual void Update()
    {
        if (((GUITexture)gameObject.GetComponent(typeof(GUITexture))).enabled == true && playSound == true)
        {
            DyingSound();
            playSound = false;
            StartCoroutine(Hide());
        }
    }
    
    public virtual IEnumerator Hide()
    {
        yield return new WaitForSeconds(waitTime);
        ((GUITexture)GetComponent(typeof(GUITexture))).enabled = false;
        playSound = true;
    }
    
    public virtual void DyingSound()
    {
        if (playSound == true && PlayerPrefs.GetInt("Sound") == 0)
        {
            audio.Play();
            playSound = false;
        }
    }
}
