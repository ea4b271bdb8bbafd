/*
 * Tags an item image with its item number, from 1 to 6, for matching.
 */
using UnityEngine;

public class ItemImageIndex : MonoBehaviour
{
    [Range(1,6)]
    public int ItemIndex;
}
