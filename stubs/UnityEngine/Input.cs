// A plain stand-in for the Unity engine: input that the host sets, and the camera that maps the mouse
// into the world.
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Input
    {
        static readonly HashSet<string> pressed = new HashSet<string>();
        static readonly HashSet<int> mousePressed = new HashSet<int>();
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        internal static Vector3? mouse;

        // A screen point, in world units from the camera's centre; no mouse is over the scene until it is set.
        public static Vector3 mousePosition
        {
            get => mouse ?? default;
            set => mouse = value;
        }

        public static bool GetButtonDown(string buttonName) => pressed.Contains(buttonName);
        public static bool GetButton(string buttonName) => GetAxisRaw(buttonName) != 0;
        public static float GetAxisRaw(string axisName) => axes.GetValueOrDefault(axisName);
        public static bool GetMouseButtonDown(int button) => mousePressed.Contains(button);

        // The host's part: what the player holds and presses.
        public static void SetAxis(string axisName, float value) => axes[axisName] = value;
        public static void Press(string buttonName) => pressed.Add(buttonName);
        public static void PressMouse(int button) => mousePressed.Add(button);

        internal static void EndFrame()
        {
            pressed.Clear();
            mousePressed.Clear();
        }

        internal static void Clear()
        {
            EndFrame();
            axes.Clear();
            mouse = null;
        }
    }

    public class Camera : Behaviour
    {
        public static Camera main =>
            SceneManager.objects.FirstOrDefault(o => o.activeSelf && o.tag == "MainCamera")?.GetComponent<Camera>();

        public Vector3 ScreenToWorldPoint(Vector3 position) => transform.position + position;
    }
}
