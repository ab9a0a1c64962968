// Stand-in for the Unity engine's host: the scene's objects, the frame loop, the little physics and
// the scene switch that the scripts rely on. The start registers a builder for each scene by name.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using N = System.Numerics;

namespace UnityEngine
{
    public static class Engine
    {
        public static readonly List<GameObject> objects = new List<GameObject>();
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        public static string scene;
        internal static string next;
        static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
        static readonly HashSet<(BoxCollider, BoxCollider)> touching = new HashSet<(BoxCollider, BoxCollider)>();

        /// <summary>Drops the scene's objects and builds the scene of that name.</summary>
        public static void Load(string name)
        {
            Console.WriteLine($"scene: {name}");
            objects.Clear();
            started.Clear();
            touching.Clear();
            next = null;
            scene = name;
            scenes[name]();
        }

        /// <summary>
        /// One fixed step with these keys held: Start on what has not started, FixedUpdate, the
        /// physics step, Update, then the scene switch that a script asked for.
        /// </summary>
        public static void Frame(params KeyCode[] keys)
        {
            Input.heldBefore = Input.held;
            Input.held = new HashSet<KeyCode>(keys);
            var behaviours = All<MonoBehaviour>();
            foreach (var b in behaviours)
                if (started.Add(b)) Call(b, "Start");
            foreach (var b in behaviours) Call(b, "FixedUpdate");
            Step();
            foreach (var b in behaviours) Call(b, "Update");
            Time.time += Time.deltaTime;
            if (next != null) Load(next);
        }

        static List<T> All<T>() => objects.SelectMany(o => o.components).OfType<T>().ToList();

        /// <summary>The scripts' messages are private, so they are found by name.</summary>
        static void Call(Component c, string message, params object[] args) =>
            c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(c, args);

        static void Send(Collider to, string message, Collider other)
        {
            foreach (var b in to.gameObject.components.OfType<MonoBehaviour>()) Call(b, message, other);
        }

        static void Step()
        {
            float dt = Time.deltaTime;
            foreach (var rb in All<Rigidbody>())
            {
                rb.velocity += rb.force * (dt / rb.mass);
                rb.force = default;
                rb.transform.position += rb.velocity * dt;
                float angle = ((N.Vector3)rb.angularVelocity).Length() * dt;
                if (angle > 0)
                    rb.transform.rotation = N.Quaternion.CreateFromAxisAngle(N.Vector3.Normalize(rb.angularVelocity), angle) * rb.transform.rotation;
            }
            var boxes = All<BoxCollider>();
            for (int i = 0; i < boxes.Count; i++)
                for (int j = i + 1; j < boxes.Count; j++)
                {
                    var (a, b) = (boxes[i], boxes[j]);
                    if (!a.isTrigger && !b.isTrigger) continue;
                    var gap = N.Vector3.Abs(a.transform.position - b.transform.position) * 2 - (N.Vector3)(a.size + b.size);
                    bool overlap = gap.X < 0 && gap.Y < 0 && gap.Z < 0;
                    if (overlap && touching.Add((a, b)))
                    {
                        Send(a, "OnTriggerEnter", b);
                        Send(b, "OnTriggerEnter", a);
                    }
                    else if (!overlap && touching.Remove((a, b)))
                    {
                        Send(a, "OnTriggerExit", b);
                        Send(b, "OnTriggerExit", a);
                    }
                }
        }
    }
}
