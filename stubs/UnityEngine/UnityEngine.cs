// Stand-in for the Unity engine: only the types and members that src/ and the start call, written
// from those callers. Vector and rotation math is handed on to System.Numerics.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using N = System.Numerics;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        public override string ToString() => name;
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component { }

    public class GameObject : Object
    {
        public string tag;
        public Transform transform;
        internal readonly List<Component> components = new List<Component>();

        /// <summary>A new object belongs to the scene now loaded, with a Transform of its own.</summary>
        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        /// <summary>A RectTransform added to an object takes the place of its Transform.</summary>
        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this, name = name };
            if (component is Transform t)
            {
                components.Remove(transform);
                transform = t;
            }
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public static GameObject FindGameObjectWithTag(string tag) => Engine.objects.Find(o => o.tag == tag);
    }

    public class Transform : Component
    {
        const float Deg = MathF.PI / 180;
        public Vector3 position;
        public Quaternion rotation = N.Quaternion.Identity;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Vector3 forward => N.Vector3.Transform(N.Vector3.UnitZ, rotation);
        public Vector3 right => N.Vector3.Transform(N.Vector3.UnitX, rotation);

        /// <summary>Turns about the object's own axes by Euler angles in degrees: z, then x, then y.</summary>
        public void Rotate(float x, float y, float z) =>
            rotation = rotation * N.Quaternion.CreateFromYawPitchRoll(y * Deg, x * Deg, z * Deg);

        public void Rotate(Vector3 axis, float angle) =>
            rotation = rotation * N.Quaternion.CreateFromAxisAngle(N.Vector3.Normalize(axis), angle * Deg);
    }

    public class RectTransform : Transform { }

    public enum ForceMode { Force }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        /// <summary>Radians a second about each world axis.</summary>
        public Vector3 angularVelocity;
        public float mass = 1;
        internal Vector3 force;

        /// <summary>Gathers the force until the next physics step turns it into velocity.</summary>
        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force) => this.force += force;
    }

    public class Collider : Component
    {
        public bool isTrigger;
    }

    /// <summary>An axis-aligned box of the given size at its object's position.</summary>
    public class BoxCollider : Collider
    {
        public Vector3 size = new Vector3(1, 1, 1);
    }

    public class Material : Object { }

    public class Renderer : Component
    {
        public Material material;
    }

    public class MeshRenderer : Renderer { }

    public class AudioClip : Object { }

    public class AudioSource : Component
    {
        public void PlayOneShot(AudioClip clip) => Console.WriteLine($"sound: {clip.name}");
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 up => N.Vector3.UnitY;
        public static implicit operator Vector3(N.Vector3 v) => new Vector3(v.X, v.Y, v.Z);
        public static implicit operator N.Vector3(Vector3 v) => new N.Vector3(v.x, v.y, v.z);
        public static Vector3 operator +(Vector3 a, Vector3 b) => (N.Vector3)a + (N.Vector3)b;
        public static Vector3 operator -(Vector3 a, Vector3 b) => (N.Vector3)a - (N.Vector3)b;
        public static Vector3 operator -(Vector3 a) => -(N.Vector3)a;
        public static Vector3 operator *(Vector3 a, float f) => (N.Vector3)a * f;
        public override string ToString() => string.Create(CultureInfo.InvariantCulture, $"({x:F2}, {y:F2}, {z:F2})");
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
    }

    public struct Quaternion
    {
        N.Quaternion q;
        public static implicit operator Quaternion(N.Quaternion q) => new Quaternion { q = q };
        public static implicit operator N.Quaternion(Quaternion r) => r.q;

        /// <summary>The rotation whose forward is the given direction, with its up toward world up.</summary>
        public static Quaternion LookRotation(Vector3 forward) =>
            N.Quaternion.CreateFromRotationMatrix(N.Matrix4x4.CreateWorld(N.Vector3.Zero, -(N.Vector3)forward, N.Vector3.UnitY));

        public override string ToString() => string.Create(CultureInfo.InvariantCulture, $"({q.X:F2}, {q.Y:F2}, {q.Z:F2}, {q.W:F2})");
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    public static class Mathf
    {
        public const float PI = MathF.PI;
        public static float Sin(float f) => MathF.Sin(f);
        public static float Cos(float f) => MathF.Cos(f);
        public static float Abs(float f) => MathF.Abs(f);
    }

    public static class Time
    {
        /// <summary>Seconds since the start, advanced by one fixed step each frame.</summary>
        public static float time { get; internal set; }
        public static float deltaTime => 0.02f;
    }

    public enum KeyCode { Space, W, A, S, D, KeypadEnter, Escape }

    public static class Input
    {
        internal static HashSet<KeyCode> held = new HashSet<KeyCode>(), heldBefore = new HashSet<KeyCode>();
        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => held.Contains(key) && !heldBefore.Contains(key);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }
}
