using UnityEngine;

public class enableObject : MonoBehaviour
{
    public GameObject ItemToEnable;

    public float DelayToEnable;

    // Start is called before the first frame update
    void Start()
    {
        // Invoke looks the method up by name, so renaming Enabling stops this call silently.
        Invoke("Enabling", DelayToEnable);
    }


    public void Enabling()
    {
        if (ItemToEnable)
        {
            ItemToEnable.SetActive(true);
        }
    }
}
