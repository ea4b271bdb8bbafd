/*
 * Tags a picture object with its source image number, which defaults to 1.
 */
using UnityEngine;

public class SourceImageIndex : MonoBehaviour
{
    [Range(1,6)]
    public int sourceImageIndex = 1;

}
