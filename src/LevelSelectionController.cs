/*
 * Handles a level-selection button. Start sends a show message to the object named AdsController,
 * hides the loading overlay and shows the normal texture. Update keeps the cash label current from
 * PlayerPrefs. Releasing the button runs its action before restoring the normal texture.
 */
using UnityEngine;

[System.Serializable]
public partial class LevelSelectionController : MonoBehaviour
{
    public string btn_type;
    public GUITexture BtnGuiTexture;
    public Texture2D normalBtnImage;
    public Texture2D SelecterBtnImage;
    public GameObject loading;
    public GameObject play;
    public GUIText Cash;
    public virtual void Start()
    {
        // GameObject.Find returns null when no object has that name, and this call then throws
        // before the rest of Start runs.
        GameObject.Find("AdsController").SendMessage("AdmobInterShow", SendMessageOptions.DontRequireReceiver);
        loading.SetActive(false);
        BtnGuiTexture.texture = normalBtnImage;
    }
    public virtual void Update()
    {
        Cash.text = PlayerPrefs.GetInt("Cash").ToString();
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
        if (btn_type == "back")
        {
            loading.SetActive(true);
            GameStarter.showStory = false;
            Application.LoadLevel("Story");
        }
        if (btn_type == "play")
        {
            loading.SetActive(true);
            play.SetActive(false);
            Application.LoadLevel("Map_1");
        }
    }
}
