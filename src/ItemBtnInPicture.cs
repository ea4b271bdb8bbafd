/*
 * Undoes a placement when this in-picture item button is clicked. It shows the draggable item
 * again, disables this button, removes the item number from pictureManager and reopens the
 * matching placeholder's raycast target.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemBtnInPicture : MonoBehaviour
{
    public GameObject RelatedItemButtom;
    [Range(1,6)]
    public int Index;

    public void ClickedBehaviour()
    {
        audioManager.instance.PlaySFX(SFX.dropError);
        RelatedItemButtom.SetActive(true);
        this.GetComponent<Button>().interactable = false;
        pictureManager.instance.RemoveIndex(Index);
        DragDropManager.instance.SetPlaceholderRaycastTargetActivibality(true, Index);
    }
}
