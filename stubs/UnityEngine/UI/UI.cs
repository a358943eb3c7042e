/*
 * Stand-in for Unity's UI package (UnityEngine.UI) and its events: Text, Image, RawImage, Button,
 * Toggle with ToggleGroup, Slider. Nothing is drawn; the components keep their state, a click is
 * onClick.Invoke(), and a toggle fires onValueChanged when isOn changes.
 */
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public class UnityEvent
    {
        private Action listeners = delegate { };

        public void AddListener(Action call) { listeners += call; }

        public void Invoke() { listeners(); }
    }

    public class UnityEvent<T>
    {
        private Action<T> listeners = delegate { };

        public void AddListener(Action<T> call) { listeners += call; }

        public void Invoke(T value) { listeners(value); }
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;

    public class Graphic : Behaviour
    {
        public Color color = Color.white;
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Image : Graphic
    {
        public Sprite sprite;
    }

    public class RawImage : Graphic
    {
        public Texture texture;
    }

    public class Selectable : Behaviour
    {
        public bool interactable = true;

        public bool IsInteractable() { return interactable; }
    }

    public class Button : Selectable
    {
        public UnityEvent onClick = new UnityEvent();
    }

    public class ToggleGroup : Behaviour
    {
        internal readonly List<Toggle> toggles = new List<Toggle>();
    }

    public class Toggle : Selectable
    {
        private bool on = true;
        private ToggleGroup toggleGroup;
        public UnityEvent<bool> onValueChanged = new UnityEvent<bool>();

        public ToggleGroup group
        {
            get { return toggleGroup; }
            set { toggleGroup = value; value.toggles.Add(this); }
        }

        /// <summary>Fires onValueChanged on a change; turning on turns the rest of its group off.</summary>
        public bool isOn
        {
            get { return on; }
            set
            {
                if (on == value)
                    return;
                on = value;
                if (value && toggleGroup != null)
                    foreach (Toggle other in toggleGroup.toggles)
                        if (other != this)
                            other.isOn = false;
                onValueChanged.Invoke(value);
            }
        }
    }

    public class Slider : Selectable
    {
        public float value;
    }
}
