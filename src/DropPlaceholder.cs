/*
 * Reports which drop slot the pointer is over to DragDropManager: entering sets DroppedIndex to
 * this slot's number and plays the hover sound, and leaving resets it to -1.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class DropPlaceholder : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    [Range(1,6)]
    public int dropPlaceholderIndex;


    void Awake()
    {
    }


    public void OnPointerEnter(PointerEventData eventData)
    {
        DragDropManager.instance.DroppedIndex = dropPlaceholderIndex;
        audioManager.instance.PlaySFX(SFX.hover);
        print("Handle is Entered");
    }

    void IPointerExitHandler.OnPointerExit(PointerEventData eventData)
    {
        DragDropManager.instance.DroppedIndex = -1;
        print("Handle is Exited");
    }
}
