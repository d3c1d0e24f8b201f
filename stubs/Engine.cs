// Stands in for the game engine's player loop: the host lays out scenes with it and runs frames.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public static Action[] scenes;
        public static List<GameObject> objects = new List<GameObject>();
        internal static List<Component> components = new List<Component>();
        internal static int activeScene;
        internal static int pendingScene = -1;
        static HashSet<KeyCode> pressed = new HashSet<KeyCode>();

        // Drops every object and key, for a fresh start.
        public static void Reset()
        {
            objects.Clear();
            components.Clear();
            pressed.Clear();
            Input.down.Clear();
            Input.up.Clear();
            pendingScene = -1;
        }

        // Builds the scene after dropping every object not kept; then each new component wakes.
        public static void Load(int index)
        {
            foreach(GameObject root in objects.FindAll(o => o.parent == null && !o.kept))
            {
                Remove(root);
            }
            activeScene = index;
            int first = components.Count;
            scenes[index]();
            foreach(Component component in components.GetRange(first, components.Count - first))
            {
                Call(component, "Awake");
            }
        }

        public static void Press(KeyCode key)
        {
            pressed.Add(key);
        }

        // Runs one frame; true when it ended by loading a scene, which starts in the next frame.
        public static bool Frame()
        {
            // A press is down for one frame and reads as released in the next; in Unity, GetKeyUp
            // is true only in the frame the key is actually let go.
            Input.up = Input.down;
            Input.down = pressed;
            pressed = new HashSet<KeyCode>();
            foreach(MonoBehaviour script in components.OfType<MonoBehaviour>().ToList())
            {
                if(script.enabled && !script.started)
                {
                    script.started = true;
                    Call(script, "Start");
                }
            }
            foreach(MonoBehaviour script in components.OfType<MonoBehaviour>().ToList())
            {
                if(script.enabled && script.started)
                {
                    Call(script, "Update");
                }
            }
            if(pendingScene >= 0)
            {
                int index = pendingScene;
                pendingScene = -1;
                Load(index);
                return true;
            }
            return false;
        }

        internal static void Remove(GameObject removed)
        {
            foreach(GameObject child in objects.FindAll(o => o.parent == removed))
            {
                Remove(child);
            }
            objects.Remove(removed);
            components.RemoveAll(c => c.gameObject == removed);
        }

        static void Call(Component component, string method)
        {
            if(components.Contains(component))
            {
                component.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    ?.Invoke(component, BindingFlags.DoNotWrapExceptions, null, null, null);
            }
        }
    }
}
