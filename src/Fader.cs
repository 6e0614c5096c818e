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
    private int fadeDir = -1;
    
    public virtual void Start()
    {
    }
    
    public virtual void Update()
    {
        if (fadeOutController) FadeOut();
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
        float tmpAlpha = alphaOut;
        Color tmpColor1 = ((GUITexture)GetComponent(typeof(GUITexture))).color;
        tmpColor1.a = tmpAlpha;
        ((GUITexture)GetComponent(typeof(GUITexture))).color = tmpColor1;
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
        float tmpAlpha = alphaIn;
        Color tmpColor1 = ((GUITexture)GetComponent(typeof(GUITexture))).color;
        tmpColor1.a = tmpAlpha;
        ((GUITexture)GetComponent(typeof(GUITexture))).color = tmpColor1;
        if (alphaIn >= 0.8f)
        {
            fadeInController = false;
            fadeOutController = true;
            alphaOut = 0.8f;
        }
    }
}
