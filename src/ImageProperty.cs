/*
 * Serializable record of a taken picture: its caption, source image number and placed item
 * numbers.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

[Serializable]
public class ImageProperty
{
    public string ImageCaption;
    public int ImageIndex;
    public List<int> ActiveItemIndex;
}
