/*
 * Hides the system cursor while this component is enabled and shows it again when the component is
 * disabled.
 */
using UnityEngine;

public class ShowMouse : MonoBehaviour
{

    void OnEnable()
    {
        Cursor.visible = false;
    }

    void OnDisable()
    {
        Cursor.visible = true;
    }
}
