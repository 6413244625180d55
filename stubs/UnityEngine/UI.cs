/*
 * Stand-in for Unity's UI (UnityEngine.UI) and its events (UnityEngine.Events): a Text, a Slider
 * that keeps its value between its limits, and a Button whose click runs its listeners. Nothing
 * is drawn; the example prints what they hold.
 */
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call)
        {
            listeners.Add(call);
        }

        public void Invoke()
        {
            foreach (UnityAction call in listeners.ToArray())
            {
                call();
            }
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Slider : Behaviour
    {
        public float minValue = 0;
        public float maxValue = 1;
        public bool interactable = true;
        float current;

        public float value
        {
            get { return current; }
            set { current = Math.Clamp(value, minValue, maxValue); }
        }

        public float normalizedValue
        {
            get { return maxValue == minValue ? 0 : (current - minValue) / (maxValue - minValue); }
            set { this.value = minValue + value * (maxValue - minValue); }
        }
    }

    public class Button : Behaviour
    {
        public UnityEvent onClick = new UnityEvent();
        public bool interactable = true;
    }
}
