/*
 * Chooses the closing sentence when the scene starts. It checks three configured item-number
 * combinations in order against the endings recorded in endingSelected.instance.Ending. It shows
 * the sentence of the first combination whose numbers are all present, and otherwise a random
 * default sentence.
 */
using UnityEngine;
using UnityEngine.UI;

public class FinalSentenceCreator : MonoBehaviour
{
    [Space]
    public Text textPlaceholder;

    public int[] combination1;
    [TextArea]
    public string combination1Sentence;


    [Space]
    public int[] combination2;
    [TextArea]
    public string combination2Sentence;


    [Space]
    public int[] combination3;
    [TextArea]
    public string combination3Sentence;



    [Space]
    [TextArea]
    public string[] defaultRandomSentences;



    void Start()
    {
        textPlaceholder.text = SettingForFinalSentenceText();
    }

    private string SettingForFinalSentenceText()
    {
        //%Combination 1
        int sentenceCombination = 0;

        // Counts how many entries of this combination occur in the recorded endings; a repeated
        // entry counts once per occurrence, so {2,2} matches as soon as 2 is recorded.
        for (int x = 0; x < combination1.Length; x++)
        {
            if (endingSelected.instance.Ending.IndexOf(combination1[x]) >= 0)
            {
                sentenceCombination++;
            }
        }

        // An empty combination gives 0 == 0 and matches, so its sentence is returned before the
        // later combinations are checked.
        if (sentenceCombination == combination1.Length)
        {
            return combination1Sentence;
        }



        //%Combination 2
        sentenceCombination = 0;

        for (int x = 0; x < combination2.Length; x++)
        {
            if (endingSelected.instance.Ending.IndexOf(combination2[x]) >= 0)
            {
                sentenceCombination++;
            }
        }

        // Reached only when combination 1 failed, so earlier combinations take priority when
        // several match.
        if (sentenceCombination == combination2.Length)
        {
            return combination2Sentence;
        }



        //%Combination 3
        sentenceCombination = 0;

        for (int x = 0; x < combination3.Length; x++)
        {
            if (endingSelected.instance.Ending.IndexOf(combination3[x]) >= 0)
            {
                sentenceCombination++;
            }
        }

        if (sentenceCombination == combination3.Length)
        {
            return combination3Sentence;
        }



        // The integer overload of Random.Range excludes its upper bound, so with three default
        // sentences the index is 0, 1 or 2.
        return defaultRandomSentences[Random.Range(0, defaultRandomSentences.Length)];
    }
}
