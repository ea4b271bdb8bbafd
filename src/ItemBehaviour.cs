using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// A draggable item that follows the mouse after being pressed on its start spot and goes back
/// there if the drop fails.
/// </summary>
public class ItemBehaviour : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerEnterHandler, IPointerExitHandler
{
    [Range(1, 6)]
    public int ItemIndex;

    //%Button to Enable after success drop
    public Button ButtomToEnable;


    /// <summary>
    /// Only an item resting on its start spot can begin a drag, so one press cannot start a second
    /// drag.
    /// </summary>
    bool OnDefaultPlaceholder = true;


    //If the item is dragged
    bool isDragged;

    //If the object is dragging atm
    bool dragging;


    //If the item is Dragged on the Placeholder
    bool IsDraggedOnTheDestination;



    //Reference's For Movement
    RectTransform rectTrans;



    //For Text
    Text HoverText;


    private void Awake()
    {
        rectTrans = GetComponent<RectTransform>();
        HoverText = GetComponentInChildren<Text>();

        HoverText.enabled = false;
    }

    public void Update()
    {
        if(dragging)
        {
            // Input.mousePosition is in screen pixels, so this fits a screen space overlay canvas.
            transform.position = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
            HoverText.enabled = false;
        }
    }


    public void OnPointerDown(PointerEventData eventData)
    { 
        if(OnDefaultPlaceholder)
        {
            dragging = true;
            OnDefaultPlaceholder = false;
            DragDropManager.instance.DraggedIndex = ItemIndex;
            print("Dragged");
            audioManager.instance.PlaySFX(SFX.drag);
        }
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        dragging = false;

        // The manager decides whether the drop counts as a match from the dragged and hovered
        // indices.
        if(DragDropManager.instance.IsMatchHappened())
        {
            ButtomToEnable.interactable = true;
            // The item is hidden, and the button in the picture that stands for it is made
            // clickable to undo the drop.
            gameObject.SetActive(false);

            pictureManager.instance.StoreIndex(ItemIndex);
            audioManager.instance.PlaySFX(SFX.drop);

        }
        else
        {
            ResetToOrigin();
            audioManager.instance.PlaySFX(SFX.dropError);
        }

        print("Dropped");
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        HoverText.enabled = true;
        audioManager.instance.PlaySFX(SFX.hover);
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        HoverText.enabled = false;
    }

    void ResetToOrigin()
    {
        if (rectTrans)
        {
            rectTrans.localPosition = new Vector2(0f, 0f);
        }

        OnDefaultPlaceholder = true;
        // 0 marks that no item is being dragged.
        DragDropManager.instance.DraggedIndex = 0;
    }
    /// <summary>
    /// Recentres the item each time it is shown again, for example after ItemBtnInPicture
    /// reactivates it, so it rests on its start spot and can be dragged again.
    /// </summary>
    void OnEnable()
    {
        if (rectTrans)
        {
            rectTrans.localPosition = new Vector2(0f, 0f);
        }

        OnDefaultPlaceholder = true;
    }

}
