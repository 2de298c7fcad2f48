// A plain stand-in for the Unity engine: 2D physics with axis-aligned boxes, gravity, push-out,
// trigger and collision messages, and raycasts.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
        public bool isTrigger;
    }

    // An axis-aligned box centred at the transform.
    public class BoxCollider2D : Collider2D
    {
        public Vector2 size;

        internal float Min(int axis) => Centre(axis) - (axis == 0 ? size.x : size.y) / 2;
        internal float Max(int axis) => Centre(axis) + (axis == 0 ? size.x : size.y) / 2;
        float Centre(int axis) => axis == 0 ? transform.position.x : transform.position.y;
    }

    public class Collision2D
    {
        public GameObject gameObject { get; }

        internal Collision2D(GameObject other) => gameObject = other;
    }

    public enum ForceMode2D { Impulse }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;

        public Vector2 position
        {
            get => transform.position;
            set => transform.position = new Vector3(value.x, value.y, transform.position.z);
        }

        // An impulse on a body of mass 1.
        public void AddForce(Vector2 force, ForceMode2D mode) => velocity = new Vector2(velocity.x + force.x, velocity.y + force.y);
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
        public float distance;
    }

    public struct LayerMask
    {
        static readonly Dictionary<string, int> layers = new Dictionary<string, int> { ["Default"] = 0 };

        /// <summary>
        /// An unknown name gets the next free number and keeps it, so any name is a layer; Unity
        /// returns -1 for a layer name that is not defined.
        /// </summary>
        public static int NameToLayer(string name) => layers.TryGetValue(name, out var layer) ? layer : layers[name] = layers.Count;

        public static int GetMask(params string[] names) => names.Sum(name => 1 << NameToLayer(name));
    }

    public static class Physics2D
    {
        const float gravity = 9.81f;
        static Dictionary<(BoxCollider2D, BoxCollider2D), bool> contacts = new Dictionary<(BoxCollider2D, BoxCollider2D), bool>();

        static List<BoxCollider2D> Colliders() =>
            SceneManager.objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<BoxCollider2D>()).ToList();

        // The nearest collider along the ray, triggers included; a zero direction gives the box holding
        // the origin that is nearest the camera.
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance = float.PositiveInfinity, int layerMask = -1)
        {
            var hit = new RaycastHit2D { distance = float.PositiveInfinity };
            float length = MathF.Sqrt(direction.x * direction.x + direction.y * direction.y);
            float[] from = { origin.x, origin.y };
            float[] along = { length == 0 ? 0 : direction.x / length, length == 0 ? 0 : direction.y / length };
            foreach (var box in Colliders().Where(c => (layerMask & 1 << c.gameObject.layer) != 0))
            {
                float near = 0, far = distance;
                for (int axis = 0; axis < 2; axis++)
                {
                    if (along[axis] == 0)
                    {
                        if (from[axis] < box.Min(axis) || from[axis] > box.Max(axis)) { far = -1; }
                        continue;
                    }
                    float t1 = (box.Min(axis) - from[axis]) / along[axis], t2 = (box.Max(axis) - from[axis]) / along[axis];
                    near = Math.Max(near, Math.Min(t1, t2));
                    far = Math.Min(far, Math.Max(t1, t2));
                }
                if (near > far) { continue; }
                if (near < hit.distance || near == hit.distance && box.transform.position.z < hit.collider.transform.position.z)
                {
                    hit = new RaycastHit2D { collider = box, distance = near };
                }
            }
            return hit;
        }

        // Moves the bodies, pushes them out of solid boxes and sends the contact messages.
        internal static void Step()
        {
            foreach (var body in SceneManager.objects.Where(o => o.activeSelf).Select(o => o.GetComponent<Rigidbody2D>()).Where(b => b != null))
            {
                // Every body falls: there is no gravity scale or kinematic body here, which in
                // Unity can keep a body from falling.
                body.velocity.y -= gravity * Time.deltaTime;
                body.position = new Vector2(body.position.x + body.velocity.x * Time.deltaTime, body.position.y + body.velocity.y * Time.deltaTime);
            }
            var colliders = Colliders();
            var now = new Dictionary<(BoxCollider2D, BoxCollider2D), bool>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    BoxCollider2D a = colliders[i], b = colliders[j];
                    var body = a.GetComponent<Rigidbody2D>() ?? b.GetComponent<Rigidbody2D>();
                    float[] overlap = { Overlap(a, b, 0), Overlap(a, b, 1) };
                    if (body == null || a.gameObject == b.gameObject || overlap[0] <= 0 || overlap[1] <= 0) { continue; }
                    now[(a, b)] = a.isTrigger || b.isTrigger;
                    if (!now[(a, b)])
                    {
                        // When both boxes carry a body, only the body on a is pushed out and
                        // stopped, where Unity would move both.
                        PushOut(body, body.gameObject == a.gameObject ? b : a, overlap[0] < overlap[1] ? 0 : 1, Math.Min(overlap[0], overlap[1]));
                    }
                }
            }
            foreach (var (pair, wasTrigger) in contacts)
            {
                if (!now.TryGetValue(pair, out var trigger) || trigger != wasTrigger) { Message(pair, wasTrigger, "Exit"); }
            }
            foreach (var (pair, trigger) in now)
            {
                Message(pair, trigger, contacts.TryGetValue(pair, out var wasTrigger) && wasTrigger == trigger ? "Stay" : "Enter");
            }
            contacts = now;
        }

        internal static void Clear() => contacts.Clear();

        static float Overlap(BoxCollider2D a, BoxCollider2D b, int axis) => Math.Min(a.Max(axis), b.Max(axis)) - Math.Max(a.Min(axis), b.Min(axis));

        static void PushOut(Rigidbody2D body, BoxCollider2D other, int axis, float depth)
        {
            float centre = axis == 0 ? body.position.x : body.position.y;
            float sign = centre < (other.Min(axis) + other.Max(axis)) / 2 ? -1 : 1;
            if (axis == 0)
            {
                body.position = new Vector2(body.position.x + sign * depth, body.position.y);
                body.velocity.x = 0;
            }
            else
            {
                body.position = new Vector2(body.position.x, body.position.y + sign * depth);
                body.velocity.y = 0;
            }
        }

        static void Message((BoxCollider2D a, BoxCollider2D b) pair, bool trigger, string kind)
        {
            string method = (trigger ? "OnTrigger" : "OnCollision") + kind + "2D";
            SceneManager.Send(pair.a.gameObject, method, trigger ? pair.b : new Collision2D(pair.b.gameObject));
            SceneManager.Send(pair.b.gameObject, method, trigger ? pair.a : new Collision2D(pair.a.gameObject));
        }
    }
}
