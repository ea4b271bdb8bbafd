using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// imaeIndex lists the item images in one photo frame, and TextToShow holds its caption.
/// </summary>
public class ItemReferenceManager : MonoBehaviour
{
    public ItemImageIndex[] imaeIndex = new ItemImageIndex[6];
    public Text TextToShow;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
