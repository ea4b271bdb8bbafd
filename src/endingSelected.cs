using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps the endings reached and the photos taken across scenes, one copy only.
/// </summary>
public class endingSelected : MonoBehaviour
{
    public List<int> Ending = new List<int>();
    public List<ImageProperty> imageProperties = new List<ImageProperty>();


    //Static Reference
    public static endingSelected instance;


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

    public void ResetAllData()
    {
        Ending.Clear();
        imageProperties.Clear();
    }
}
