/*
 * Pulses the alpha of this object's GUITexture in an endless loop driven from Update. FadeIn
 * raises alphaIn from 0.1 to 0.8, then hands over to FadeOut, which lowers alphaOut from 0.8 to 0
 * and hands back with alphaIn reset to 0.
 */
using UnityEngine;
using Boo.Lang;



[System.Serializable]
public partial class Fader : MonoBehaviour
{
    public float fadeSpeed = 0.1f;
    public int drawDepth = -1000;
    private bool fadeOutController = false;
    private bool fadeInController = true;
    private float alphaOut = 0.5f;
    private float alphaIn = 0.1f;
    /// <summary>
    /// With fadeDir at -1, FadeOut subtracts and FadeIn adds; at fadeSpeed 0.1 the first rise from
    /// 0.1 to 0.8 takes about 7 seconds and each fall from 0.8 to 0 about 8.
    /// </summary>
    private int fadeDir = -1;
    
    public virtual void Start()
    {
    }
    
    public virtual void Update()
    {
        if (fadeOutController) FadeOut();
        // When FadeOut finishes in a frame, FadeIn also runs in that same frame, since its flag is
        // checked afterwards.
        if (fadeInController) FadeIn();
    }
    
    public virtual void FadeOut()
    {
        alphaOut += fadeDir * fadeSpeed * Time.deltaTime;
        alphaOut = Mathf.Clamp01(alphaOut);
        Color tmpColor = GUI.color;
        tmpColor.a = alphaOut;
        GUI.color = tmpColor;
        GUI.depth = drawDepth;
        Color textureColor = ((GUITexture)GetComponent(typeof(GUITexture))).color;
        textureColor.a = alphaOut;
        ((GUITexture)GetComponent(typeof(GUITexture))).color = textureColor;
        if (alphaOut <= 0)
        {
            fadeOutController = false;
            fadeInController = true;
            alphaIn = 0;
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
        Color textureColor = ((GUITexture)GetComponent(typeof(GUITexture))).color;
        textureColor.a = alphaIn;
        ((GUITexture)GetComponent(typeof(GUITexture))).color = textureColor;
        if (alphaIn >= 0.8f)
        {
            fadeInController = false;
            fadeOutController = true;
            alphaOut = 0.8f;
        }
    }
}
