// Stand-in for Unity's object model: Object, GameObject, Component, Behaviour, MonoBehaviour,
// Transform and RectTransform. Objects live in Engine's loaded level; nothing is drawn.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        /// <summary>A destroyed object is no longer found, updated or invoked.</summary>
        public static void Destroy(Object obj)
        {
            // Destroy acts at once here, where Unity waits until the end of the current frame.
            GameObject go = obj as GameObject;
            if (go != null)
            {
                foreach (Transform child in go.transform.children)
                    Destroy(child.gameObject);
                foreach (Component c in go.components)
                    c.destroyed = true;
                Engine.objects.Remove(go);
            }
            else
            {
                ((Component)obj).gameObject.components.Remove((Component)obj);
            }
            obj.destroyed = true;
        }

        public static T[] FindObjectsOfType<T>() where T : class
        {
            return Engine.objects.SelectMany(o => o.components).OfType<T>().ToArray();
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public readonly Transform transform;

        /// <summary>The new object joins the loaded level.</summary>
        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public GameObject gameObject { get { return this; } }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            c.gameObject = this;
            // The name is copied once, so renaming the object later leaves its components' names
            // behind; in Unity a component's name is always its object's.
            c.name = name;
            components.Add(c);
            if (c is MonoBehaviour)
                Engine.behaviours.Add(c as MonoBehaviour);
            return c;
        }

        public T GetComponent<T>() where T : class
        {
            return components.OfType<T>().FirstOrDefault();
        }

        /// <summary>Itself first, then its children depth first; null when none.</summary>
        public T GetComponentInChildren<T>() where T : class
        {
            return GetComponentsInChildren<T>().FirstOrDefault();
        }

        public T[] GetComponentsInChildren<T>() where T : class
        {
            List<T> found = components.OfType<T>().ToList();
            foreach (Transform child in transform.children)
                if (!child.gameObject.destroyed)
                    found.AddRange(child.gameObject.GetComponentsInChildren<T>());
            return found.ToArray();
        }

        public static GameObject Find(string name)
        {
            // Only an exact name matches here, the first made first; Unity also reads slashes as a
            // path and skips inactive objects.
            return Engine.objects.FirstOrDefault(o => o.name == name);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public Camera camera { get { return GetComponent<Camera>(); } }

        public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
        public T GetComponentInChildren<T>() where T : class { return gameObject.GetComponentInChildren<T>(); }
        public T[] GetComponentsInChildren<T>() where T : class { return gameObject.GetComponentsInChildren<T>(); }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void Invoke(string methodName, float time)
        {
            Engine.Schedule(this, methodName, time, -1f);
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Engine.Schedule(this, methodName, time, repeatRate);
        }

        public void CancelInvoke()
        {
            Engine.invokes.RemoveAll(call => call.target == this);
        }

        public bool IsInvoking(string methodName)
        {
            return Engine.invokes.Any(call => call.target == this && call.method == methodName);
        }

        /// <summary>Calls the method of that name, private ones included, if the script has it.</summary>
        internal void Send(string methodName)
        {
            MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method != null && method.GetParameters().Length == 0)
                method.Invoke(this, null);
        }
    }

    public class Transform : Component
    {
        /// <summary>A world position; the parent only orders the hierarchy.</summary>
        public Vector3 position;
        public Vector3 localScale = Vector3.one;
        public Quaternion rotation = Quaternion.identity;
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                if (parentTransform != null)
                    parentTransform.children.Remove(this);
                parentTransform = value;
                if (value != null)
                    value.children.Add(this);
            }
        }
    }

    public class RectTransform : Component
    {
        public Vector2 sizeDelta;
    }

    public class HideInInspector : System.Attribute
    {
    }
}
