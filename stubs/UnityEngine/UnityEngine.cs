// Stand-in for the Unity engine: only the members that the game's scripts call, with Unity's names
// and signatures, doing their work plainly. The engine itself is not rebuilt; Engine.cs runs its frame.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        // Clones the original's GameObject with copies of its components and returns the clone's
        // component of the original's kind.
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            var modelo = original as GameObject ?? ((Component)(Object)original).gameObject;
            var clone = new GameObject(modelo.name + "(Clone)") { tag = modelo.tag };
            clone.components.Clear();
            foreach (var c in modelo.components)
            {
                var copia = (Component)c.MemberwiseClone();
                copia.gameObject = clone;
                clone.components.Add(copia);
            }
            clone.SetActive(modelo.activeSelf);
            clone.transform.position = position;
            if (original is GameObject) return (T)(Object)clone;
            return (T)(Object)clone.components[modelo.components.IndexOf((Component)(Object)original)];
        }

        public static void Destroy(Object obj)
        {
            // Only GameObjects can be destroyed here, and a component fails the cast with
            // InvalidCastException. Unity's Destroy removes just that component.
            Engine.destroyed.Add((GameObject)obj);
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        internal readonly List<Component> components = new List<Component>();
        public bool activeSelf { get; private set; } = true;

        // Like Unity's, a new GameObject is a live object of the current scene.
        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            Engine.Objects.Add(this);
        }

        public Transform transform => (Transform)components[0];
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();
        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        public static GameObject Find(string name) =>
            Engine.Objects.FirstOrDefault(o => o.activeSelf && o.name == name);
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public string tag => gameObject.tag;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
    }

    public class Transform : Component
    {
        public Vector3 position;
    }

    /// <summary>
    /// No gravity here: velocity changes only through AddForce, whereas Unity's Rigidbody falls
    /// under gravity by default.
    /// </summary>
    public class Rigidbody : Component
    {
        public Vector3 velocity;

        // Mass 1: the force acts on the velocity over this frame.
        public void AddForce(float x, float y, float z) => velocity += new Vector3(x, y, z) * Time.deltaTime;
    }

    // An axis-aligned box around its object's position.
    public class Collider : Component
    {
        public Vector3 size = new Vector3(1, 1, 1);
    }

    public class Renderer : Component
    {
        public bool enabled = true;
    }

    public class Animator : Behaviour
    {
        private readonly Dictionary<string, bool> valores = new Dictionary<string, bool>();
        public void SetBool(string name, bool value) => valores[name] = value;
        public bool GetBool(string name) => valores.TryGetValue(name, out var v) && v;
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public bool playing;
        public bool paused;
        public void PlayOneShot(AudioClip clip, float volumeScale) => playing = true;
        public void Pause() => paused = true;
        public void UnPause() => paused = false;
    }

    // A perspective camera looking along +z: field of view 60 degrees, aspect 16:9.
    public class Camera : Behaviour
    {
        /// <summary>
        /// Picks the first MainCamera-tagged object with a Camera, even if it is inactive or
        /// disabled; Unity's Camera.main takes only an enabled camera.
        /// </summary>
        public static Camera main =>
            Engine.Objects.Where(o => o.tag == "MainCamera").Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);

        public Vector3 ViewportToWorldPoint(Vector3 position)
        {
            var meiaAltura = position.z * MathF.Tan(30f * MathF.PI / 180f);
            var meiaLargura = meiaAltura * 16f / 9f;
            return transform.position + new Vector3((position.x * 2 - 1) * meiaLargura, (position.y * 2 - 1) * meiaAltura, position.z);
        }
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

        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 up => new Vector3(0, 1, 0);
        public static Vector3 down => new Vector3(0, -1, 0);
        public static Vector3 left => new Vector3(-1, 0, 0);
        public static Vector3 right => new Vector3(1, 0, 0);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
        public Vector3 normalized => magnitude > 1e-5f ? this * (1 / magnitude) : zero;
        public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
    }

    public struct Quaternion
    {
        public static Quaternion identity => new Quaternion();
    }

    public enum KeyCode { UpArrow, DownArrow, RightArrow, LeftArrow }

    // What the device sets: fingers on the screen, tilt, keys held.
    public static class Input
    {
        public static int touchCount;
        public static Vector3 acceleration;
        public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        public static bool GetKey(KeyCode key) => keys.Contains(key);
    }

    public static class Time
    {
        public static float deltaTime;
        public static float timeScale = 1f;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    // Kept in memory for the run.
    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, int> valores = new Dictionary<string, int>();
        public static int GetInt(string key) => valores.TryGetValue(key, out var v) ? v : 0;
        public static void SetInt(string key, int value) => valores[key] = value;
    }

    public static class Mathf
    {
        /// <summary>
        /// Math.Clamp throws ArgumentException when min exceeds max, which Unity's Mathf.Clamp does
        /// not.
        /// </summary>
        public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);
    }

    public static class Application
    {
        public static void Quit() => Engine.Ended = true;
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        /// <summary>
        /// The type is ignored, so AddComponent adds nothing extra; Unity adds the required
        /// component along with the script.
        /// </summary>
        public RequireComponent(Type type)
        {
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // The scene replaces every object at the end of the frame.
        public static void LoadScene(string sceneName) => Engine.pendingScene = sceneName;
    }
}
