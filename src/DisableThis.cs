/*
 * Destroys the assigned object once, after the configured delay in seconds, when the scene starts.
 */
using UnityEngine;

public class DisableThis : MonoBehaviour
{
    public GameObject ObjectToDestroy;
    public float DelayToDestroy;

    void Start()
    {
        Destroy(ObjectToDestroy, DelayToDestroy);
    }

    
}
