// Stand-in for Unity's UnityEngine.Events and UnityEngine.UI (no rendering): the button event, and UI components that keep
// their values (Text, Image, Button, Slider, InputField); nothing is drawn.
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    /// <summary>Runtime listeners only (Instantiate gives the copy an empty event, as Unity does).</summary>
    public class UnityEvent
    {
        readonly List<UnityAction> calls = new List<UnityAction>();
        public void AddListener(UnityAction call) => calls.Add(call);
        public void Invoke() { foreach (var c in calls.ToArray()) c(); }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : UIBehaviour
    {
        public Color color { get; set; } = Color.white;
    }

    public class Text : Graphic
    {
        string _text = "";
        public string text { get => _text; set => _text = value ?? ""; }
    }

    public class Image : Graphic
    {
        float fill = 1f;
        public Sprite sprite { get; set; }
        public float fillAmount { get => fill; set => fill = Mathf.Clamp01(value); }
    }

    public class Button : UIBehaviour
    {
        public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick { get; } = new ButtonClickedEvent();
    }

    /// <summary>The value stays within Unity's default range 0 to 1.</summary>
    public class Slider : UIBehaviour
    {
        float val;
        public float value { get => val; set => val = Mathf.Clamp01(value); }
    }

    public class InputField : UIBehaviour
    {
        string _text = "";
        public string text { get => _text; set => _text = value ?? ""; }
    }
}
