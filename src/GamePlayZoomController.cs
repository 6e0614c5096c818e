/*
 * A two-state on-screen zoom toggle that responds to both mouse clicks and touches. A press shows
 * the pressed texture for the current state. A release flips zoomFlag, shows the resting texture
 * for the new state and calls ActionContorlSinglePress, which sends CanAim to the player when
 * btn_type is Zoom. The mouse handlers and the touch loop in Update repeat the same logic, with
 * zoomFlag 1 showing the on textures and 0 the off textures.
 */
using UnityEngine;

[System.Serializable]
public partial class GamePlayZoomController : MonoBehaviour
{
    public string btn_type;
    public Texture2D onNorml;
    public Texture2D onClick;
    public Texture2D offNorml;
    public Texture2D offClick;
    public int zoomFlag = 1;
    public GameObject player;

    private bool canClick = true;
    
    public virtual void Awake()
    {
        // The inspector value is overwritten, so every Awake, including the one run from
        // InitializeZoomController, resets the button to the on state.
        zoomFlag = 1;
        if (zoomFlag == 1)
            guiTexture.texture = onNorml;
        else
            guiTexture.texture = offNorml;
    }

    public virtual void OnMouseDown()
    {
        if (canClick)
        {
            if (zoomFlag == 1)
                guiTexture.texture = onClick;
            else
                guiTexture.texture = offClick;
        }
    }

    public virtual void OnMouseUp()
    {
        if (canClick)
        {
            if (zoomFlag == 0)
            {
                guiTexture.texture = onNorml;
                zoomFlag = 1;
            }
            else
            {
                guiTexture.texture = offNorml;
                zoomFlag = 0;
            }
            ActionContorlSinglePress();
        }
    }

    public virtual void Update()
    {
        if (Input.touches.Length <= 0)
            return;
        else
        {
            for (int i = 0; i < Input.touchCount; i++)
            {
                // Each touch is tested against the button separately, so two touches ending on it
                // in the same frame flip the state twice.
                if (guiTexture.HitTest(Input.GetTouch(i).position))
                {

                    if (Input.GetTouch(i).phase == TouchPhase.Began)
                    {
                        if (canClick)
                        {
                            if (zoomFlag == 1)
                                guiTexture.texture = onClick;
                            else
                                guiTexture.texture = offClick;
                        }
                    }
                    if (Input.GetTouch(i).phase == TouchPhase.Ended)
                    {
                        if (canClick)
                        {
                            if (zoomFlag == 0)
                            {
                                guiTexture.texture = onNorml;
                                zoomFlag = 1;
                            }
                            else
                            {
                                guiTexture.texture = offNorml;
                                zoomFlag = 0;
                            }
                            ActionContorlSinglePress();
                        }
                    }

                }
            }

        }
    }
    
    public virtual void ActionContorlSinglePress()
    {
        if (btn_type == "Zoom")
            player.SendMessage("CanAim");
    }
    
    public virtual void ActionContorlOnLongPress()
    {
    }
    
    public virtual void InitializeZoomController()
    {
        Debug.Log("initialized");
        Awake();
    }
}
