/*
 * When the scene starts, loads either the next scene in build order or the fixed SceneIndex,
 * depending on LoadNextSceneAuto.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class loadNextScene : MonoBehaviour
{
    public bool LoadNextSceneAuto;

    public int SceneIndex = 1;

    void Start()
    {
        if(LoadNextSceneAuto)
        {
            // Example: from build index 2 this loads build index 3.
            SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
        }
        else
        {
            SceneManager.LoadScene(SceneIndex);

        }
    }

}
