// Stand-in for UnityEngine.UI (Text, Image, Button, Toggle, InputField, ColorBlock, GraphicRaycaster,
// GridLayoutGroup), UnityEngine.Events (UnityEvent for the buttons' onClick) and the
// UnityEngine.SceneManagement namespace the scripts import. Nothing is drawn: the host reads the
// texts and clicks the buttons.
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) => listeners.Add(call);
        public void Invoke()
        {
            // As Unity's event system: a listener's exception is logged, ends the click, and the game goes on.
            foreach (var call in listeners.ToArray())
                try { call(); }
                catch (System.Exception e) { Host.Report(call.Target, call.Method.Name, e); return; }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>Imported by the scripts but not called: levels load through Application.LoadLevel.</summary>
    public static class SceneManager { }
}

namespace UnityEngine.UI
{
    public struct ColorBlock
    {
        public Color normalColor;
    }

    public class Graphic : Behaviour
    {
        public Color color = new Color(1f, 1f, 1f);
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Image : Graphic
    {
        public Sprite sprite;
        public bool fillCenter = true;
    }

    public class Selectable : Behaviour
    {
        public bool interactable = true;
        public ColorBlock colors = new ColorBlock { normalColor = new Color(1f, 1f, 1f) };
    }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : Events.UnityEvent { }
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }

    public class Toggle : Selectable
    {
        public bool isOn;
    }

    public class InputField : Selectable
    {
        public string text = "";
    }

    public class GraphicRaycaster : Behaviour { }

    public class GridLayoutGroup : Behaviour { }
}
