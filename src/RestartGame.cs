/*
 * Button handler that fires the Restart animation trigger and calls endingSelected's ResetAllData.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class RestartGame : MonoBehaviour
{
    public Animator ResetAnimation;

    public void restartGame()
    {
        ResetAnimation.SetTrigger("Restart");
        endingSelected.instance.ResetAllData();
        print("Reset");
    }

}
