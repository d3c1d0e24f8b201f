// Stands in for the game engine: objects, components, tags and the look-ups the scripts make.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// No == is overloaded here, so a destroyed object does not compare equal to null as it does in
    /// Unity.
    /// </summary>
    public class Object
    {
        public string name;

        public static void Destroy(Object obj)
        {
            // Removal happens at once and takes only a GameObject, whereas Unity's Destroy waits
            // until the end of the frame and also accepts components.
            Engine.Remove((GameObject)obj);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            ((GameObject)target).kept = true;
        }
    }

    public class GameObject : Object
    {
        public string tag;
        public GameObject parent;
        internal bool kept;
        List<Component> components = new List<Component>();

        public GameObject(string name, GameObject parent = null)
        {
            this.name = name;
            this.parent = parent;
            Engine.objects.Add(this);
        }

        public static GameObject FindWithTag(string tag)
        {
            return Engine.objects.Find(o => o.tag == tag);
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Engine.objects.FindAll(o => o.tag == tag).ToArray();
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
            foreach(Component component in components)
            {
                if(component is T found)
                {
                    return found;
                }
            }
            return default;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public T GetComponentInChildren<T>()
        {
            return InChildren<T>(gameObject);
        }

        public T GetComponentInParent<T>()
        {
            GameObject holder = gameObject;
            T found = holder.GetComponent<T>();
            while(found == null && holder.parent != null)
            {
                holder = holder.parent;
                found = holder.GetComponent<T>();
            }
            return found;
        }

        static T InChildren<T>(GameObject holder)
        {
            T found = holder.GetComponent<T>();
            foreach(GameObject child in Engine.objects.FindAll(o => o.parent == holder))
            {
                if(found == null)
                {
                    found = InChildren<T>(child);
                }
            }
            return found;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }
}
