// Plain stand-in for the Unity engine's objects, components and scripts, not the engine itself:
// just enough for the game's scripts to run. FrameDriver.cs calls Start, Update and the Invokes.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        // Copies the object with its children and components; a field that points inside the copied
        // hierarchy points at the copy, any other value is copied as it is.
        public static GameObject Instantiate(GameObject original)
        {
            var copies = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            GameObject copy = Copy(original, copies);
            foreach (KeyValuePair<object, object> pair in copies.Where(pair => pair.Key is Component))
            {
                for (Type type = pair.Key.GetType(); type != typeof(Object); type = type.BaseType)
                {
                    // This stub copies every instance field, public or private, unlike Unity,
                    // which copies only serialized fields.
                    foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        object value = field.GetValue(pair.Key);
                        field.SetValue(pair.Value, value != null && copies.TryGetValue(value, out object inside) ? inside : value);
                    }
                }
            }
            copy.transform.parent = null;
            return copy;
        }

        static GameObject Copy(GameObject original, Dictionary<object, object> copies)
        {
            // In this stub the copy keeps the original's name, unlike Unity, which appends
            // "(Clone)".
            var copy = new GameObject(original.name);
            copies[original] = copy;
            copies[original.transform] = copy.transform;
            foreach (Component part in original.components.Where(part => part != original.transform))
            {
                copies[part] = copy.AddComponent(part.GetType());
            }
            foreach (GameObject child in FrameDriver.Scene.Where(child => child.transform.parent == original.transform).ToList())
            {
                Copy(child, copies);
            }
            copy.activeSelf = original.activeSelf;
            return copy;
        }

        // Takes the object and its children out of the scene at the end of the frame.
        public static void Destroy(GameObject obj)
        {
            FrameDriver.Doomed.Add(obj);
        }
    }

    public class GameObject : Object
    {
        public bool activeSelf = true;
        public Transform transform;
        internal bool destroyed;
        internal List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            // In this stub every object gets a RectTransform, unlike Unity, where a GameObject
            // made with new gets a plain Transform.
            transform = AddComponent<RectTransform>();
            FrameDriver.Scene.Add(this);
        }

        public GameObject gameObject { get { return this; } }

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        internal Component AddComponent(Type type)
        {
            var part = (Component)Activator.CreateInstance(type, true);
            part.gameObject = this;
            components.Add(part);
            return part;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public static GameObject Find(string name)
        {
            return FrameDriver.Scene.FirstOrDefault(found => found.name == name && found.activeInHierarchy);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform { get { return gameObject.transform; } }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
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
            InvokeRepeating(methodName, time, 0);
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            FrameDriver.Invokes.Add(new FrameDriver.Call { script = this, method = methodName, time = Time.time + time, rate = repeatRate });
        }

        internal void Call(string method)
        {
            GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
        }
    }
}
