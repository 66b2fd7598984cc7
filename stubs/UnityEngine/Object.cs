// Stand-in for the Unity engine (not Unity's code): the object model the game's scripts call,
// GameObject, Component, Transform, MonoBehaviour and ScriptableObject, with the hierarchy made on
// demand since no scene exists. UnityStandIn.Engine drives the frames.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityStandIn;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static void Destroy(Object obj)
        {
            Engine.DestroyAtEndOfFrame(obj);
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            // The copy keeps the original's name in this stub, while Unity adds "(Clone)" to it.
            if (original is GameObject go) return (T)(Object)go.Copy(null);
            if (original is Component c) return (T)(Object)c.gameObject.Copy(null).GetComponent(c.GetType());
            // Anything else, such as a ScriptableObject, comes back as the same instance in this
            // stub, while Unity returns a new copy.
            return original;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true;
        internal bool destroyed;

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            Engine.Register(this);
        }

        public Transform transform
        {
            get { return (Transform)components[0]; }
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public bool activeSelf
        {
            get { return active; }
        }

        public bool activeInHierarchy
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parentOrNull)
                {
                    if (!t.gameObject.active) return false;
                }
                return true;
            }
        }

        public void SetActive(bool value)
        {
            if (active == value) return;
            bool was = activeInHierarchy;
            active = value;
            if (!was && activeInHierarchy) Engine.Enabled(this);
        }

        public T GetComponent<T>() where T : Component
        {
            return (T)GetComponent(typeof(T));
        }

        /// <summary>
        /// No scene holds the components, so asking for one the object lacks adds it.
        /// </summary>
        public Component GetComponent(Type type)
        {
            foreach (Component c in components)
            {
                if (type.IsInstanceOfType(c)) return c;
            }
            return AddComponent(type);
        }

        internal bool HasComponent(Type type)
        {
            return components.Exists(c => type.IsInstanceOfType(c));
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            return Engine.Add(this, type, null);
        }

        /// <summary>
        /// Finds an active object by name; with no scene to hold it, a missing one is made at the root.
        /// </summary>
        public static GameObject Find(string name)
        {
            return Engine.Find(name) ?? new GameObject(name);
        }

        internal GameObject Copy(Transform parent)
        {
            GameObject copy = new GameObject(name);
            copy.active = active;
            if (parent != null) copy.transform.SetParent(parent);
            foreach (Component c in components)
            {
                if (c is Transform) continue;
                Component cc = c.Clone();
                cc.gameObject = copy;
                copy.components.Add(cc);
                Engine.Added(cc);
            }
            foreach (Transform child in transform.children.ToArray())
            {
                child.gameObject.Copy(copy.transform);
            }
            return copy;
        }
    }

    public class Component : Object
    {
        GameObject owner;

        public GameObject gameObject
        {
            get { return owner; }
            internal set { owner = value; name = value?.name; }
        }

        public Transform transform
        {
            get { return owner?.transform; }
        }

        public T GetComponent<T>() where T : Component
        {
            return owner.GetComponent<T>();
        }

        internal Component Clone()
        {
            // MemberwiseClone copies every field, serialized or not, and the copy shares its lists
            // and referenced objects with the original. Unity's Instantiate copies only serialized
            // fields and gives the copy its own lists and arrays.
            Component copy = (Component)MemberwiseClone();
            for (Type t = GetType(); t != null && t != typeof(Component); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // Listeners added at run time are not copied.
                    if (typeof(Events.UnityEventBase).IsAssignableFrom(f.FieldType) && f.GetValue(this) != null)
                        f.SetValue(copy, Activator.CreateInstance(f.FieldType));
                }
            }
            return copy;
        }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;

        public Vector3 position;

        internal Transform parentOrNull
        {
            get { return parentTransform; }
        }

        /// <summary>
        /// A root's parent is made on demand: a new object that holds it as child 0.
        /// </summary>
        public Transform parent
        {
            get
            {
                if (parentTransform == null)
                {
                    GameObject holder = new GameObject(gameObject.name + " parent");
                    SetParent(holder.transform);
                }
                return parentTransform;
            }
        }

        public int childCount
        {
            get { return children.Count; }
        }

        /// <summary>
        /// Past the last child, empty children named by index are added up to index.
        /// </summary>
        public Transform GetChild(int index)
        {
            if (index < 0) throw new UnityException("Transform child out of bounds");
            while (children.Count <= index)
            {
                new GameObject(children.Count.ToString()).transform.SetParent(this);
            }
            return children[index];
        }

        public void SetParent(Transform p)
        {
            SetParent(p, true);
        }

        /// <summary>
        /// worldPositionStays is ignored and position is never adjusted in this stub. In Unity,
        /// true keeps the world position by recomputing the local one.
        /// </summary>
        public void SetParent(Transform p, bool worldPositionStays)
        {
            bool was = gameObject.activeInHierarchy;
            parentTransform?.children.Remove(this);
            parentTransform = p;
            p?.children.Add(this);
            if (!was && gameObject.activeInHierarchy) Engine.Enabled(gameObject);
        }

        public void SetAsFirstSibling()
        {
            // A root object does not move in this stub, and GetSiblingIndex gives 0 for every
            // root. Unity reorders roots among the scene's root objects and reports their index
            // there.
            if (parentTransform == null) return;
            parentTransform.children.Remove(this);
            parentTransform.children.Insert(0, this);
        }

        public void SetAsLastSibling()
        {
            if (parentTransform == null) return;
            parentTransform.children.Remove(this);
            parentTransform.children.Add(this);
        }

        public int GetSiblingIndex()
        {
            return parentTransform == null ? 0 : parentTransform.children.IndexOf(this);
        }

        public void Translate(Vector3 translation)
        {
            position = position + translation;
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
            Engine.Schedule(this, methodName, time, -1);
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Engine.Schedule(this, methodName, time, repeatRate);
        }

        public void CancelInvoke()
        {
            Engine.Cancel(this, null);
        }

        public void CancelInvoke(string methodName)
        {
            Engine.Cancel(this, methodName);
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject
        {
            return Activator.CreateInstance<T>();
        }
    }

    public class UnityException : Exception
    {
        public UnityException(string message) : base(message) { }
    }
}
