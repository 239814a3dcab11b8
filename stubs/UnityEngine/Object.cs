// A stand-in for the Unity engine: the object model (objects, game objects, components).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Base of everything the scene and the assets hold.
    /// </summary>
    public class Object
    {
        /// <summary>
        /// The object's name.
        /// </summary>
        public string name { get; set; }

        /// <summary>
        /// Copies a game object with its children and components; the copy is a new root.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            GameObject source = (GameObject)(Object)original;
            Dictionary<Object, Object> counterparts = new Dictionary<Object, Object>();
            GameObject copy = source.CopyTree(counterparts, null);
            copy.name = source.name + "(Clone)";
            foreach (Object item in counterparts.Values.Where(value => value is Component).ToList())
            {
                // A field that points into the original's own hierarchy points at the copy's
                // counterpart.
                for (Type type = item.GetType(); type != typeof(Component); type = type.BaseType)
                {
                    foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (field.GetValue(item) is Object value && counterparts.TryGetValue(value, out Object counterpart))
                        {
                            field.SetValue(item, counterpart);
                        }
                    }
                }
            }
            return (T)(Object)copy;
        }

        /// <summary>
        /// Removes a game object, with its children, or a component at the end of the frame.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject gameObject)
            {
                gameObject.destroyed = true;
            }
            else
            {
                ((Component)obj).destroyed = true;
            }
        }

        /// <summary>
        /// The live components of type T on objects active in the hierarchy, oldest first.
        /// </summary>
        public static T[] FindObjectsOfType<T>() where T : Component
        {
            return Engine.components.OfType<T>().Where(component => Engine.Runs(component)).ToArray();
        }
    }

    /// <summary>
    /// An object of the scene: a transform, components and children.
    /// </summary>
    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool destroyed;

        public GameObject(string name)
        {
            this.name = name;
            Engine.objects.Add(this);
            transform = AddComponent<Transform>();
        }

        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy
        {
            get => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        }
        internal bool IsDestroyed
        {
            get => destroyed || (transform.parent != null && transform.parent.gameObject.IsDestroyed);
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            Engine.components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T[] GetComponents<T>()
        {
            return components.OfType<T>().ToArray();
        }

        /// <summary>
        /// The object's own components, then its children's depth-first; without includeInactive,
        /// objects not active in the hierarchy are passed over.
        /// </summary>
        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            List<T> found = new List<T>();
            Collect(found, includeInactive);
            return found.ToArray();
        }

        public T GetComponentInChildren<T>(bool includeInactive = false)
        {
            return GetComponentsInChildren<T>(includeInactive).FirstOrDefault();
        }

        public T GetComponentInParent<T>()
        {
            T found = GetComponent<T>();
            return found != null || transform.parent == null ? found : transform.parent.gameObject.GetComponentInParent<T>();
        }

        /// <summary>
        /// The active object with this name, if any.
        /// </summary>
        public static GameObject Find(string name)
        {
            return Engine.objects.FirstOrDefault(item => item.name == name && !item.IsDestroyed && item.activeInHierarchy);
        }

        private void Collect<T>(List<T> found, bool includeInactive)
        {
            if (includeInactive || activeInHierarchy)
            {
                found.AddRange(components.OfType<T>());
                foreach (Transform child in transform.children)
                {
                    child.gameObject.Collect(found, includeInactive);
                }
            }
        }

        internal GameObject CopyTree(Dictionary<Object, Object> counterparts, Transform parent)
        {
            GameObject copy = new GameObject(name);
            copy.transform.SetParent(parent);
            copy.transform.localPosition = transform.localPosition;
            copy.transform.localEulerAngles = transform.localEulerAngles;
            copy.transform.localScale = transform.localScale;
            copy.activeSelf = activeSelf;
            counterparts[this] = copy;
            counterparts[transform] = copy.transform;
            foreach (Component component in components.Where(item => item != transform))
            {
                Component componentCopy = component.CopyTo(copy);
                counterparts[component] = componentCopy;
            }
            foreach (Transform child in transform.children)
            {
                child.gameObject.CopyTree(counterparts, copy.transform);
            }
            return copy;
        }
    }

    /// <summary>
    /// A part of a game object.
    /// </summary>
    public class Component : Object
    {
        internal bool awoken, started, destroyed;

        public GameObject gameObject { get; internal set; }
        public Transform transform
        {
            get => gameObject.transform;
        }

        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T[] GetComponents<T>() => gameObject.GetComponents<T>();
        public T GetComponentInChildren<T>(bool includeInactive = false) => gameObject.GetComponentInChildren<T>(includeInactive);
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => gameObject.GetComponentsInChildren<T>(includeInactive);
        public T GetComponentInParent<T>() => gameObject.GetComponentInParent<T>();

        internal Component CopyTo(GameObject owner)
        {
            Component copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            copy.awoken = copy.started = false;
            owner.components.Add(copy);
            Engine.components.Add(copy);
            return copy;
        }
    }

    /// <summary>
    /// Base of the game's scripts; the engine calls their Awake, Start, FixedUpdate, Update and
    /// physics messages by name.
    /// </summary>
    public class MonoBehaviour : Component
    {
    }

    /// <summary>
    /// Marks a field that the scene sets.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }
}
