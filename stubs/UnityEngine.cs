// Stand-in of the Unity engine (UnityEngine), not the engine: only the members these scripts,
// the example and the tests call. The host sets fields and sends Awake, Start and Update.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }
        private bool destroyed;

        public static void Destroy(Object obj)
        {
            obj.destroyed = true;
        }
        // As in Unity, a destroyed object compares equal to null.
        private static bool IsNull(Object obj) => (object)obj == null || obj.destroyed;
        public static bool operator ==(Object a, Object b) => IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => other is Object obj && this == obj;
        public override int GetHashCode() => base.GetHashCode();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
    }

    public class GameObject : Object
    {
        private readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
        }
        // Creates the component without calling Awake: the host sets its fields first.
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }
        // Calls the method, public or private, on each component that has it.
        public void SendMessage(string methodName)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            foreach (Component component in components.ToArray())
            {
                component.GetType().GetMethod(methodName, flags, Type.EmptyTypes)?.Invoke(component, null);
            }
        }
    }

    public class MonoBehaviour : Component
    {
        // Runs the routine to its end: a yielded IEnumerator runs nested, a yielded
        // AsyncOperation is waited on until it is done.
        public void StartCoroutine(IEnumerator routine)
        {
            Stack<IEnumerator> routines = new Stack<IEnumerator>();
            routines.Push(routine);
            while (routines.Count > 0)
            {
                IEnumerator top = routines.Peek();
                if (!top.MoveNext())
                {
                    routines.Pop();
                }
                else if (top.Current is IEnumerator nested)
                {
                    routines.Push(nested);
                }
                else if (top.Current is AsyncOperation operation)
                {
                    operation.task.Wait();
                }
            }
        }
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject, new() => new T();
    }

    public class Sprite : Object
    {
    }

    public class RectTransform : Component
    {
        public Vector2 sizeDelta;
        public Vector2 anchoredPosition;
    }

    public class AsyncOperation
    {
        internal Task task;
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            a = 1f;
        }
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    // Keeps values for the life of the process.
    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue) => ints.TryGetValue(key, out int value) ? value : defaultValue;
        public static void SetInt(string key, int value) => ints[key] = value;
    }

    public static class Application
    {
        public static event Action quitting;

        // Raises quitting; the host decides whether the process ends.
        public static void Quit() => quitting?.Invoke();
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.WriteLine("Error: " + message);
    }

    public class CreateAssetMenuAttribute : Attribute
    {
        public string fileName { get; set; }
        public string menuName { get; set; }
    }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }

    public class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max)
        {
        }
    }

    public class AddComponentMenuAttribute : Attribute
    {
        public AddComponentMenuAttribute(string menuName, int order)
        {
        }
    }

    // Stand-in of the Android device, not a bridge: Call logs <class>.<field>.<method>(<args>).
    public class AndroidJavaObject
    {
        private readonly string path;

        public AndroidJavaObject(string path)
        {
            this.path = path;
        }
        public FieldType GetStatic<FieldType>(string fieldName) => (FieldType)(object)new AndroidJavaObject(path + "." + fieldName);
        public void Call(string methodName, params object[] args) => Debug.Log(path + "." + methodName + "(" + string.Join(", ", args) + ")");
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }
    }
}
