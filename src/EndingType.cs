/*
 * Serializable data that pairs a set of item numbers with an ending's text and index.
 */
using System;
using UnityEngine;

[Serializable]
public class EndingType
{
    [Range(1,6)]
    public int[] MatchIndexArrange;
    [TextArea]
    public string EndingText;

    public int EndingIndex;

}
