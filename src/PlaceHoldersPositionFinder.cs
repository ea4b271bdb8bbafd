/*
 * On awake, moves each drop placeholder onto the screen position of the in-picture item button
 * whose Index equals the placeholder's dropPlaceholderIndex.
 */
using UnityEngine;

public class PlaceHoldersPositionFinder : MonoBehaviour
{
    public GameObject[] Placeholders;
    public GameObject[] RelatedItems;


    void Awake()
    {
        for(int x = 0; x < Placeholders.Length; x++)
        {
            int Index = Placeholders[x].GetComponent<DropPlaceholder>().dropPlaceholderIndex;

            for(int y = 0; y < RelatedItems.Length; y++)
            {
                if(Index == RelatedItems[y].GetComponent<ItemBtnInPicture>().Index)
                {
                    Placeholders[x].GetComponent<RectTransform>().position = RelatedItems[y].GetComponent<RectTransform>().position;
                    // Only the first matching button is used, and a placeholder with no match
                    // keeps its position.
                    break;
                }
            }
        }
    }
}
