/*
 * Shows one line of text across the screen centre that fades in until a deadline and fades out
 * afterwards.
 */
using UnityEngine;
using Boo.Lang;

[System.Serializable]
public partial class LabelText : MonoBehaviour
{
    private string textcenter = string.Empty;
    private float textalpha;
    private float texttime;
    public GUISkin skin;
    
    public virtual void Start()
    {
    }
    
    public virtual void Update()
    {
    }
    
    public virtual void OnGUI()
    {
        if (skin) GUI.skin = skin;
        // Each call closes 1% of the gap to the goal alpha, so from 0 it reaches 0.01, then about
        // 0.02; the text itself stays set and only fades.
        if (Time.time >= texttime) textalpha += (0 - textalpha) / 100;
        else textalpha += (1 - textalpha) / 100;
        GUI.color = new Color(1, 1, 1, textalpha);
        if (skin)
        {
            skin.label.alignment = TextAnchor.MiddleCenter;
            skin.label.fontSize = 25;
        }
        if (!string.IsNullOrEmpty(textcenter)) GUI.Label(new Rect(0, Screen.height / 2 - 50, Screen.width, 50), textcenter);
    }
    
    public virtual void DrawTextCenterScreen(string text, float time)
    {
        textcenter = text;
        texttime = Time.time + time;
    }
}
