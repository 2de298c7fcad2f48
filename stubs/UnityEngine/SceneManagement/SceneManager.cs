// A plain stand-in for the Unity engine: the scene that holds the objects and plays the frames.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static readonly List<GameObject> objects = new List<GameObject>();

        // Calls Awake once on each component, when the layout is complete.
        public static void Load()
        {
            foreach (var o in objects.ToArray()) { Send(o, "Awake"); }
        }

        // A frame: FixedUpdate, the physics step, OnMouseOver, Update; then the presses end.
        public static void Play(int frames)
        {
            for (int frame = 0; frame < frames; frame++)
            {
                foreach (var o in objects.ToArray()) { Send(o, "FixedUpdate"); }
                Physics2D.Step();
                if (Input.mouse != null && Camera.main != null)
                {
                    var hovered = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero).collider;
                    if (hovered != null) { Send(hovered.gameObject, "OnMouseOver"); }
                }
                foreach (var o in objects.ToArray()) { Send(o, "Update"); }
                Input.EndFrame();
            }
        }

        public static void Clear()
        {
            objects.Clear();
            Physics2D.Clear();
            Input.Clear();
        }

        // Calls a script's message method, private ones included, as the engine does; an exception is
        // logged and the frame goes on.
        internal static void Send(GameObject o, string method, object argument = null)
        {
            foreach (var script in o.components.OfType<MonoBehaviour>().ToArray())
            {
                if (!o.activeSelf) { return; }
                var m = script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                try
                {
                    m?.Invoke(script, m.GetParameters().Length == 0 ? null : new[] { argument });
                }
                catch (TargetInvocationException e)
                {
                    Console.Error.WriteLine($"{script.GetType().Name}.{method}: {e.InnerException.GetType().Name}: {e.InnerException.Message}");
                }
            }
        }
    }
}
