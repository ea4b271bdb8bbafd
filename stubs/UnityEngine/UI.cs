// Stand-in for Unity's UI and event system, which do not run here: not Unity, only the members
// that the game's scripts and the start call. The start sends the pointer events.
using System;

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        public bool raycastTarget = true;
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
        // The method the scene wires to the button.
        public Action onClick;

        public void Click()
        {
            if (interactable) onClick?.Invoke();
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData { }

    public interface IPointerDownHandler { void OnPointerDown(PointerEventData eventData); }

    public interface IPointerUpHandler { void OnPointerUp(PointerEventData eventData); }

    public interface IPointerEnterHandler { void OnPointerEnter(PointerEventData eventData); }

    public interface IPointerExitHandler { void OnPointerExit(PointerEventData eventData); }
}
