// Stand-in for the game engine's UI, event and scene-management parts (UnityEngine.UI, UnityEngine.Events,
// UnityEngine.SceneManagement): only what src/ calls.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent
    {
        readonly List<UnityAction> _listeners = new List<UnityAction>();

        public void AddListener(UnityAction call) { _listeners.Add(call); }

        public void Invoke() { foreach (UnityAction call in _listeners.ToArray()) call(); }
    }

    public class UnityEvent<T0>
    {
        readonly List<UnityAction<T0>> _listeners = new List<UnityAction<T0>>();

        public void AddListener(UnityAction<T0> call) { _listeners.Add(call); }

        public void Invoke(T0 arg0) { foreach (UnityAction<T0> call in _listeners.ToArray()) call(arg0); }
    }
}

namespace UnityEngine.UI
{
    public sealed class RectTransform : Component
    {
        public Vector2 anchoredPosition { get; set; }
    }

    public class Graphic : Behaviour
    {
        public Color color { get; set; } = new Color(1f, 1f, 1f, 1f);

        public RectTransform rectTransform { get { return GetComponent<RectTransform>() ?? gameObject.AddComponent<RectTransform>(); } }
    }

    public sealed class Image : Graphic { }

    public sealed class Text : Graphic
    {
        string _text = "";

        public string text
        {
            get { return _text; }
            set { _text = value; Engine.Trace("text", name, value.Replace("\n", " ")); }
        }
    }

    public class Selectable : Behaviour
    {
        public bool interactable { get; set; } = true;
    }

    public sealed class Button : Selectable
    {
        public UnityEvent onClick { get; } = new UnityEvent();
    }

    public sealed class Slider : Selectable
    {
        float _value;

        public UnityEvent<float> onValueChanged { get; } = new UnityEvent<float>();

        /// <summary>Setting a new value tells the listeners, as dragging the handle does.</summary>
        public float value
        {
            get { return _value; }
            // The value is stored as given in this stub, while Unity's Slider clamps it to its
            // minValue and maxValue range before storing it and telling listeners.
            set
            {
                if (_value == value) return;
                _value = value;
                onValueChanged.Invoke(value);
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public static class SceneManager
    {
        public static AsyncOperation LoadSceneAsync(string sceneName) { return LoadSceneAsync(sceneName, LoadSceneMode.Single); }

        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode) { return Engine.LoadSceneAsync(sceneName, mode); }
    }
}
