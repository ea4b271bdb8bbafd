/*
 * Fires the configured trigger on the assigned Animator once, when the scene starts.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class endAnimationTrigger : MonoBehaviour
{
    public Animator animator;
    public string trigger;


    void Start()
    {
        animator.SetTrigger(trigger);
    }
}
