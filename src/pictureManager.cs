/*
 * Tracks which item numbers have been dropped into the picture and turns them into a result when
 * the photo button is pressed. StoreIndex adds a dropped item and RemoveIndex takes one out; both
 * keep IndexSelected as slots where 0 means empty. Both also enable the take-picture button while
 * any slot is filled. TakeAPictureBtn matches the filled slots against endingTypes and records the
 * matched ending index in endingSelected. It then shows that ending's text or DefaultEndingText,
 * saves an ImageProperty for the picture and starts the shutter animation.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class pictureManager : MonoBehaviour
{
    //Inspector Values
    public int[] IndexSelected = new int[6];
    [SerializeField] Button TakePicture;
    [SerializeField] Text PictureText;
    [TextArea] public string DefaultEndingText;
    public EndingType[] endingTypes;
    public Animator shutteranim;
    public SourceImageIndex sourceIndex;


    //Static Reference
    public static pictureManager instance;



    void Awake()
    {
        // The first instance becomes the shared singleton, and a later duplicate destroys its own
        // GameObject.
        if (instance == null)
        {
            instance = this;
        }
        else if(instance != this)
        {
            Destroy(this.gameObject);
        }

        // The button starts disabled because no slot holds an item yet.
        TakePicture.interactable = false;
    }

    public void StoreIndex(int indexToStore)
    {
        int IndexToChange = -1;
        // Scans every slot: a copy of the number already present cancels the store, otherwise the
        // last empty slot wins. Example: with {3,0,0,0,0,0}, storing 5 gives {3,0,0,0,0,5}, while
        // storing 3 changes nothing.
        for(int x = 0; x < IndexSelected.Length; x++)
        {
            if(indexToStore == IndexSelected[x])
            {
                // Resetting here discards an empty slot found earlier, so a copy that sits after
                // an empty slot still blocks the store.
                IndexToChange = -1;
                break;
            }

             if(IndexSelected[x] == 0)
            {
                IndexToChange = x;
            }
        }

        // With every slot filled, the number is not stored.
        if(IndexToChange != -1)
        {
            IndexSelected[IndexToChange] = indexToStore;
        }

        SetButtonInteractibility();
    }

    public void RemoveIndex(int indexToRemove)
    {
        // Clears only the first slot holding the number; a number that is not present leaves the
        // array unchanged.
        for(int x = 0; x < IndexSelected.Length; x++)
        {
            if(IndexSelected[x] == indexToRemove)
            {
                IndexSelected[x] = 0;
                break;
            }
        }

        SetButtonInteractibility();
    }


    void SetButtonInteractibility()
    {
        bool InteractibilitySet = false;
        for(int x = 0; x < IndexSelected.Length; x++)
        {
            if(IndexSelected[x] > 0)
            {
                InteractibilitySet = true;
                break;
            }
        }

        TakePicture.interactable = InteractibilitySet;
    }

    public string CheckForEnding()
    {
        string EndingTextChange = "";

        // Counts the filled slots; an ending is only considered if its MatchIndexArrange has
        // exactly that many entries.
        int SelectedIndexCount = 0;
        for(int x = 0; x < IndexSelected.Length; x++)
        {
            if(IndexSelected[x] > 0)
            {
                SelectedIndexCount ++;
            }
        }

        for (int x = 0; x< endingTypes.Length; x ++)
        {
            if(SelectedIndexCount == endingTypes[x].MatchIndexArrange.Length)
            {
                int Count = 0;

                // Each ending entry counts once if any slot holds it. Example: slots {2,5,0,0,0,0}
                // give Count 2 for the ending {5,2}, and also for {2,2}, so both match.
                for (int z = 0; z < endingTypes[x].MatchIndexArrange.Length; z ++)
                {
                    for(int y = 0; y < IndexSelected.Length; y++)
                    {
                        if(IndexSelected[y] == endingTypes[x].MatchIndexArrange[z])
                        {
                            Count ++;
                            break;
                        }
                    }
                }

                if(Count == SelectedIndexCount)
                {
                    EndingTextChange = endingTypes[x].EndingText;
                    // Each match appends to the shared Ending list, which FinalSentenceCreator
                    // reads later.
                    endingSelected.instance.Ending.Add(endingTypes[x].EndingIndex);
                    print("Result: " + EndingTextChange);
                    // The first matching ending in array order wins; if none matches, the empty
                    // string is returned.
                    break;
                }
            }
        }
        return EndingTextChange;
    }

    public void TakeAPictureBtn()
    {
        string textChange = CheckForEnding();
        if(textChange != "")
        {
            PictureText.text = textChange;
        }
        else
        {
            PictureText.text = DefaultEndingText;
        }

        // Runs after the caption is set, because SaveCreatedImageProperty copies PictureText.text.
        SaveCreatedImageProperty();

        audioManager.instance.PlaySFX(SFX.submitClicked);
        // Enabling the Animator lets the shutter animation play.
        shutteranim.enabled = true;

    }

    void SaveCreatedImageProperty()
    {
        ImageProperty imgPrp = new ImageProperty();
        imgPrp.ActiveItemIndex = new List<int>();
        imgPrp.ImageCaption = PictureText.text;
        // The source image number is what ImageSourceRefManager later matches to put this caption
        // and these items back on screen.
        imgPrp.ImageIndex = sourceIndex.sourceImageIndex;

        // Only filled slots are kept, in slot order.
        for(int x = 0; x < IndexSelected.Length; x++)
        {
            if(IndexSelected[x] > 0)
            {
                imgPrp.ActiveItemIndex.Add(IndexSelected[x]);
            }
        }

        endingSelected.instance.imageProperties.Add(imgPrp);

    }
}
