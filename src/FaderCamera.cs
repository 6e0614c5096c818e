/*
 * Draws a full-screen texture from OnGUI whose alpha cycles down to 0.1 and back up, moving the
 * camera at each peak. FadeOut lowers alpha to 0.1 and switches to FadeIn. FadeIn raises it to
 * 0.7, calls ChangePosition on the ChangeCameraPositions component of this object, and switches
 * back to FadeOut starting at 0.7. The first pass starts fully opaque at alpha 1.
 */
using UnityEngine;
using System.Collections;
using Boo.Lang;
using System.Collections.Generic;


[System.Serializable]
public partial class FaderCamera : MonoBehaviour
{
    public Texture2D fadeTexture;
    public float fadeSpeed = 0.2f;
    public int drawDepth = -1000;
    private bool fadeOutController = true;
    private bool fadeInController = false;
    private float alphaOut = 1f;
    private float alphaIn;
    private int fadeDir = -1;
    
    public virtual void OnGUI()
    {
        if (fadeOutController) FadeOut();
        if (fadeInController) FadeIn();
    }
    
    public virtual void Start()
    {
    }
    
    public virtual void FadeOut()
    {
        // Counting one call per frame at fadeSpeed 0.2, the first fade from 1 to 0.1 takes about
        // 4.5 seconds, and later fades between 0.7 and 0.1 about 3 seconds each.
        alphaOut += fadeDir * fadeSpeed * Time.deltaTime;
        alphaOut = Mathf.Clamp01(alphaOut);
        Color tmpColor = GUI.color;
        tmpColor.a = alphaOut;
        GUI.color = tmpColor;
        GUI.depth = drawDepth;
        GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), fadeTexture);
        if (alphaOut <= 0.1f)
        {
            fadeOutController = false;
            fadeInController = true;
            alphaIn = 0.1f;
        }
    }
    
    public virtual void FadeIn()
    {
        alphaIn -= fadeDir * fadeSpeed * Time.deltaTime;
        alphaIn = Mathf.Clamp01(alphaIn);
        Color tmpColor = GUI.color;
        tmpColor.a = alphaIn;
        GUI.color = tmpColor;
        GUI.depth = drawDepth;
        GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), fadeTexture);
        if (alphaIn >= 0.7f)
        {
            StartCoroutine(GivePauseAndChangeCamera());
            fadeInController = false;
            fadeOutController = true;
            alphaOut = 0.7f;
        }
    }
    
    /// <summary>
    /// The camera change runs before the one-second wait, so the wait delays nothing after it.
    /// </summary>
    public virtual IEnumerator GivePauseAndChangeCamera()
    {
        ChangeCameraPositions cameraChange = (ChangeCameraPositions) GetComponent(typeof(ChangeCameraPositions));
        cameraChange.ChangePosition();
        yield return new WaitForSeconds(1);
    }
}
