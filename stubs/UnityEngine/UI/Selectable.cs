// stand-in for the Unity engine's UI: Selectable, Button (onClick listeners) and InputField (text, onValueChanged).
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Selectable : MonoBehaviour
    {
        public bool interactable { get; set; } = true;
    }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent
        {
        }

        public ButtonClickedEvent onClick { get; } = new ButtonClickedEvent();
    }

    public class InputField : Selectable
    {
        public class OnChangeEvent : UnityEvent<string>
        {
        }

        public string text { get; set; } = "";

        public OnChangeEvent onValueChanged { get; } = new OnChangeEvent();

        // not Unity API: the user typing the whole text s
        public void SimulateInput(string s)
        {
            text = s;
            onValueChanged.Invoke(s);
        }
    }
}
