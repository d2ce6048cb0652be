// Stand-in for the Unity engine's frame, which the start and the tests run: scripts' Start and
// Update, Rigidbody motion, trigger boxes, Destroy and scene loading. Not part of Unity's API.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        // How each scene is built, by the name that SceneManager.LoadScene asks for.
        public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
        public static readonly List<GameObject> Objects = new List<GameObject>();
        public static string SceneName;
        public static bool Ended;
        internal static string pendingScene;
        internal static readonly HashSet<GameObject> destroyed = new HashSet<GameObject>();
        private static readonly HashSet<(Collider, Collider)> overlaps = new HashSet<(Collider, Collider)>();

        // A template for Instantiate: not a live object of the scene.
        public static GameObject Prefab(string name)
        {
            var prefab = new GameObject(name);
            Objects.Remove(prefab);
            return prefab;
        }

        public static void Frame(float seconds = 1f / 60)
        {
            Time.deltaTime = seconds * Time.timeScale;
            var live = Objects.Where(o => o.activeSelf).ToList();
            var behaviours = live.SelectMany(o => o.GetComponents<MonoBehaviour>()).ToList();
            foreach (var b in behaviours.Where(b => b.enabled && !b.started))
            {
                b.started = true;
                Send(b, "Start");
            }
            foreach (var body in live.SelectMany(o => o.GetComponents<Rigidbody>()))
            {
                body.transform.position += body.velocity * Time.deltaTime;
            }
            var colliders = live.SelectMany(o => o.GetComponents<Collider>()).ToList();
            foreach (var a in colliders)
            {
                foreach (var b in colliders.Where(b => b.gameObject != a.gameObject))
                {
                    // Here any two overlapping colliders send OnTriggerEnter, and each object's
                    // scripts get it because both ordered pairs are visited. Unity sends it only
                    // when at least one collider is a trigger and one of the objects has a
                    // Rigidbody.
                    if (!Overlap(a, b)) overlaps.Remove((a, b));
                    else if (overlaps.Add((a, b)))
                    {
                        foreach (var m in a.gameObject.GetComponents<MonoBehaviour>()) Send(m, "OnTriggerEnter", b);
                    }
                }
            }
            foreach (var b in behaviours.Where(b => b.started && b.enabled && b.gameObject.activeSelf))
            {
                Send(b, "Update");
            }
            Objects.RemoveAll(destroyed.Contains);
            destroyed.Clear();
            if (pendingScene != null)
            {
                Objects.Clear();
                overlaps.Clear();
                SceneName = pendingScene;
                pendingScene = null;
                Scenes[SceneName]();
            }
        }

        private static bool Overlap(Collider a, Collider b)
        {
            Vector3 d = a.transform.position - b.transform.position, s = a.size + b.size;
            return Math.Abs(d.x) * 2 < s.x && Math.Abs(d.y) * 2 < s.y && Math.Abs(d.z) * 2 < s.z;
        }

        private static void Send(MonoBehaviour b, string message, params object[] args)
        {
            var method = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(b, BindingFlags.DoNotWrapExceptions, null, args, null);
        }
    }
}
