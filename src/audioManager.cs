using UnityEngine;

/// <summary>
/// Plays the sound effects; kept across scenes, one copy only.
/// </summary>
public class audioManager : MonoBehaviour
{
    public AudioSource source;

    //Clips in the order of the SFX values
    public AudioClip[] clips;


    //Static Reference
    public static audioManager instance;


    void Awake()
    {
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(this.gameObject);
        }
        else if(instance != this)
        {
            Destroy(this.gameObject);
        }
    }

    public void PlaySFX(SFX sfx)
    {
        source.PlayOneShot(clips[(int)sfx]);
    }
}
