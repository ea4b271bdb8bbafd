/*
 * When the scene starts, rebuilds the saved pictures on screen. For each ImageProperty in
 * endingSelected.instance.imageProperties, it finds every SourceImageIndex with the same number.
 * It writes the caption into that object's ItemReferenceManager text and enables the Image of each
 * ItemImageIndex whose ItemIndex is among the picture's active items.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class ImageSourceRefManager : MonoBehaviour
{
    public SourceImageIndex[] sourceImageIndices;
    List<ImageProperty> tempImagePropList = new List<ImageProperty>();
    ItemReferenceManager tempItemReferenceManager;

    // Start is called before the first frame update
    void Start()
    {
        ChangeImageBasedOnSelections();
    }


    void ChangeImageBasedOnSelections()
    {
        // List is a reference type, so this field now points at the shared list itself.
        tempImagePropList = endingSelected.instance.imageProperties;

        for (int x = 0; x < tempImagePropList.Count; x++)
        {
            for (int y = 0; y < sourceImageIndices.Length; y++)
            {
                if (tempImagePropList[x].ImageIndex == sourceImageIndices[y].sourceImageIndex)
                {
                    // The SourceImageIndex object must also carry an ItemReferenceManager, because
                    // its text and item images are used right away.
                    tempItemReferenceManager = sourceImageIndices[y].GetComponent<ItemReferenceManager>();
                    tempItemReferenceManager.TextToShow.text = tempImagePropList[x].ImageCaption;
                    for (int z = 0; z < tempImagePropList[x].ActiveItemIndex.Count; z++)
                    {
                        for (int h = 0; h < tempItemReferenceManager.imaeIndex.Length; h++)
                        {
                            if (tempImagePropList[x].ActiveItemIndex[z] == tempItemReferenceManager.imaeIndex[h].ItemIndex)
                            {
                                // Images are only switched on here, so items not listed in any
                                // picture keep the state they have in the scene.
                                tempItemReferenceManager.imaeIndex[h].GetComponent<Image>().enabled = true;
                            }

                        }
                    }
                    
                }

            }
        }

    }
}
