// A stand-in for the game engine's UnityEngine and UnityEngine.UI API, not the engine: only what
// src/ calls, plus the click's Invoke. No hierarchy, no frames: example/Panel.cs runs those.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        /// <summary>
        /// Looks only at this object's own components, unlike Unity, which also searches the
        /// object's children.
        /// </summary>
        public T GetComponentInChildren<T>() => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component
    {
    }

    public class GameObject
    {
        private readonly List<Component> components = new();
        public Transform transform { get; } = new();
        public bool activeSelf { get; private set; } = true;

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public void SetActive(bool value) => activeSelf = value;
    }

    public class Transform
    {
        public Vector3 eulerAngles;

        /// <summary>
        /// Adds the angles straight on, ignores relativeTo and never wraps, unlike Unity, which
        /// rotates by a quaternion and reads eulerAngles back between 0 and 360.
        /// </summary>
        public void Rotate(Vector3 e, Space relativeTo) =>
            eulerAngles = new Vector3(eulerAngles.x + e.x, eulerAngles.y + e.y, eulerAngles.z + e.z);
    }

    public record struct Vector3(float x, float y, float z);

    public enum Space { World }

    public record struct Color(float r, float g, float b, float a)
    {
        public static Color red => new(1, 0, 0, 1);
        public static Color black => new(0, 0, 0, 1);
        public static Color grey => new(0.5f, 0.5f, 0.5f, 1);
    }

    public static class Mathf
    {
        public static float Asin(float f) => (float)Math.Asin(f);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
    }
}

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text;
        public Color color;
    }

    public class Image : MonoBehaviour
    {
    }

    public class Button : MonoBehaviour
    {
        public ButtonClickedEvent onClick = new();

        public class ButtonClickedEvent
        {
            private readonly List<Action> listeners = new();
            public void AddListener(Action call) => listeners.Add(call);
            public void Invoke() => listeners.ForEach(call => call());
        }
    }

    public class InputField : MonoBehaviour
    {
        public enum CharacterValidation { None, Decimal }

        public CharacterValidation characterValidation;
        public int characterLimit;
        public bool isFocused;
        private string typed = "";

        // Set text is taken as typed.
        public string text
        {
            get => typed;
            set
            {
                if (characterValidation == CharacterValidation.Decimal)
                {
                    value = new string(value.Where(c => char.IsAsciiDigit(c) || c == '.').ToArray());
                }
                typed = characterLimit > 0 && value.Length > characterLimit ? value[..characterLimit] : value;
            }
        }
    }
}
