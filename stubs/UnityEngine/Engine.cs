// Stand-in for the Unity engine's player loop and Resources: the host registers the scene list and the
// prefabs, loads the first scene and runs the frames; prefabs are assets and get no messages.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Engine
    {
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        public static string scene;
        public static string pending;
        // Draws the frame, after its destroys and before a pending scene load.
        public static Action render;
        internal static readonly List<Transform> roots = new List<Transform>();
        internal static readonly List<GameObject> destroyed = new List<GameObject>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        internal static float time;
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        internal class Invocation
        {
            public MonoBehaviour behaviour;
            public string method;
            public float due;
            public float rate;
        }

        // The active objects of the scene, parents before their children.
        public static List<GameObject> Objects()
        {
            return roots.SelectMany(Active).ToList();
        }

        static IEnumerable<GameObject> Active(Transform transform)
        {
            return transform.gameObject.activeSelf ? transform.children.SelectMany(Active).Prepend(transform.gameObject) : Enumerable.Empty<GameObject>();
        }

        internal static List<MonoBehaviour> Behaviours(Transform root)
        {
            return Active(root).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
        }

        static List<T> Components<T>() where T : Component
        {
            return Objects().SelectMany(o => o.components.OfType<T>()).ToList();
        }

        // Every object of the scene goes and the invoke clock restarts; all of the named scene's objects are made, then their Awake runs.
        public static void Load(string name)
        {
            roots.Clear();
            invokes.Clear();
            touching.Clear();
            time = 0;
            scene = name;
            pending = null;
            scenes[name]();
            foreach (MonoBehaviour behaviour in Components<MonoBehaviour>())
            {
                behaviour.Send("Awake");
            }
        }

        public static void Step()
        {
            foreach (MonoBehaviour behaviour in Components<MonoBehaviour>())
            {
                behaviour.Tick("FixedUpdate");
            }
            Simulate();
            foreach (MonoBehaviour behaviour in Components<MonoBehaviour>())
            {
                behaviour.Tick("Update");
            }
            foreach (Invocation invocation in invokes.ToList())
            {
                if (invocation.due <= time && invokes.Contains(invocation))
                {
                    invocation.due += invocation.rate;
                    invocation.behaviour.Send(invocation.method);
                }
            }
            time += Time.deltaTime;
            foreach (GameObject gone in destroyed)
            {
                List<MonoBehaviour> behaviours = Behaviours(gone.transform);
                invokes.RemoveAll(invocation => behaviours.Contains(invocation.behaviour));
                (gone.transform.parent?.children ?? roots).Remove(gone.transform);
            }
            destroyed.Clear();
            Input.buttonDown = -1;
            render?.Invoke();
            if (pending != null)
            {
                Load(pending);
            }
        }

        // Moves the bodies, then tells both objects of each contact that starts, and of each trigger contact that ends.
        static void Simulate()
        {
            foreach (Rigidbody2D body in Components<Rigidbody2D>())
            {
                // No gravity, mass or drag act here: a body moves only by its velocity, whereas a
                // Unity Rigidbody2D falls under gravity by default.
                body.transform.position += (Vector3)(body.velocity * Time.deltaTime);
                body.transform.Rotate(0, 0, body.angularVelocity * Time.deltaTime, Space.Self);
            }
            List<Collider2D> colliders = Components<Collider2D>();
            HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    bool was = touching.Contains((a, b)) || touching.Contains((b, a));
                    bool moving = a.GetComponent<Rigidbody2D>() != null || b.GetComponent<Rigidbody2D>() != null;
                    // Contacts are only detected here. Overlapping solid colliders are not pushed
                    // apart, as Unity's physics would do.
                    if (moving && ((Vector2)(a.transform.position - b.transform.position)).magnitude < a.radius + b.radius)
                    {
                        now.Add((a, b));
                        if (!was)
                        {
                            Contact(a, b, a.isTrigger || b.isTrigger ? "OnTriggerEnter2D" : "OnCollisionEnter2D");
                        }
                    }
                    else if (was && (a.isTrigger || b.isTrigger))
                    {
                        // Only trigger contacts get an exit message in this stub. Unity also sends
                        // OnCollisionExit2D, and it sends the Stay messages while colliders touch,
                        // which this stub never sends.
                        Contact(a, b, "OnTriggerExit2D");
                    }
                }
            }
            touching = now;
        }

        static void Contact(Collider2D a, Collider2D b, string message)
        {
            foreach ((Collider2D self, Collider2D other) in new[] { (a, b), (b, a) })
            {
                object argument = message.StartsWith("OnCollision") ? new Collision2D { gameObject = other.gameObject } : other;
                foreach (MonoBehaviour behaviour in self.gameObject.components.OfType<MonoBehaviour>().ToList())
                {
                    behaviour.Send(message, argument);
                }
            }
        }
    }

    public static class Resources
    {
        static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();

        public static Object Load(string path)
        {
            return prefabs.GetValueOrDefault(path);
        }

        // Host side: registers a prefab, which leaves the scene.
        public static void Add(string path, GameObject prefab)
        {
            prefabs[path] = prefab;
            Engine.roots.Remove(prefab.transform);
        }
    }
}
