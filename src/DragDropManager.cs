using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds the index of the dragged item and of the placeholder under the pointer, and tells whether
/// a drop lands on the placeholder with the item's own index.
/// </summary>
public class DragDropManager : MonoBehaviour
{
    public DropPlaceholder[] placeholders;

    // 0 marks that no item is being dragged.
    public int DraggedIndex;

    // -1 marks that the pointer is over no placeholder.
    public int DroppedIndex = -1;


    //Static Reference
    public static DragDropManager instance;


    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        else if(instance != this)
        {
            Destroy(this.gameObject);
        }
    }

    /// <summary>
    /// On a match the placeholder stops taking pointer events until the drop is undone.
    /// </summary>
    public bool IsMatchHappened()
    {
        if(DraggedIndex != DroppedIndex)
        {
            return false;
        }

        SetPlaceholderRaycastTargetActivibality(false, DroppedIndex);
        return true;
    }

    public void SetPlaceholderRaycastTargetActivibality(bool active, int index)
    {
        for(int x = 0; x < placeholders.Length; x++)
        {
            if(placeholders[x].dropPlaceholderIndex == index)
            {
                placeholders[x].GetComponent<Image>().raycastTarget = active;
            }
        }
    }
}
