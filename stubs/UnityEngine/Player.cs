// Stand-in for Unity's player loop, which is not rebuilt here: the host registers a builder per
// scene, holds keys down and runs one frame of 0.02 s at a time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Player
    {
        const double frameTime = 0.02;

        /// <summary>Scene name to the host's method that builds that scene.</summary>
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        /// <summary>The scene's objects, inactive ones too.</summary>
        public static readonly List<GameObject> objects = new List<GameObject>();
        /// <summary>PlayerPrefs' store, kept in memory for the run.</summary>
        public static readonly SortedDictionary<string, int> prefs = new SortedDictionary<string, int>(StringComparer.Ordinal);

        internal static double time;
        internal static string sceneName, pendingScene;
        static int frame;
        static readonly List<(MonoBehaviour owner, IEnumerator routine, double due, int frame)> coroutines = new();
        static readonly List<(Object obj, double due)> destroys = new();
        static HashSet<(Collider, Collider)> touching = new();

        public static void Frame()
        {
            frame++;
            if (pendingScene != null)
            {
                foreach (GameObject o in objects) o.destroyed = true;
                objects.Clear();
                coroutines.Clear();
                destroys.Clear();
                touching.Clear();
                sceneName = pendingScene;
                pendingScene = null;
                scenes[sceneName]();
            }

            List<MonoBehaviour> behaviours = objects.SelectMany(o => o.GetComponents<MonoBehaviour>()).ToList();
            foreach (MonoBehaviour b in behaviours)
                if (!b.awoken && b.gameObject.activeInHierarchy)
                {
                    b.awoken = true;
                    Call(b, "Awake");
                }
            foreach (MonoBehaviour b in behaviours)
                if (b.awoken && !b.started && b.enabled && b.gameObject.activeInHierarchy)
                {
                    b.started = true;
                    Call(b, "Start");
                }

            List<Collider> colliders = Colliders().ToList();
            var overlapping = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    // Here any overlapping pair that includes a trigger calls OnTriggerEnter on
                    // both objects, once when they start to overlap. Unity also needs a Rigidbody
                    // on one of the two, and it sends OnTriggerStay and OnTriggerExit, which this
                    // player never calls.
                    if ((a.isTrigger || b.isTrigger) && a.Overlaps(b) && overlapping.Add((a, b)) && !touching.Contains((a, b)))
                    {
                        foreach (MonoBehaviour m in a.gameObject.GetComponents<MonoBehaviour>()) Call(m, "OnTriggerEnter", b);
                        foreach (MonoBehaviour m in b.gameObject.GetComponents<MonoBehaviour>()) Call(m, "OnTriggerEnter", a);
                    }
                }
            touching = overlapping;

            foreach (string step in new[] { "Update", "LateUpdate" })
                foreach (MonoBehaviour b in behaviours)
                    if (b.started && b.enabled && b.gameObject.activeInHierarchy) Call(b, step);

            time += frameTime * Time.timeScale;
            // Coroutines resume here after LateUpdate. Unity resumes yield null and WaitForSeconds
            // after Update and before LateUpdate.
            for (int i = 0; i < coroutines.Count; i++)
            {
                var (owner, routine, due, started) = coroutines[i];
                if (!owner.gameObject || !owner.gameObject.activeInHierarchy) coroutines.RemoveAt(i--);
                else if (time >= due - 1e-9 && frame > started)
                {
                    coroutines.RemoveAt(i--);
                    Resume(owner, routine);
                }
            }
            foreach (var d in destroys.Where(d => time >= d.due - 1e-9).ToList())
            {
                destroys.Remove(d);
                d.obj.destroyed = true;
            }
            objects.RemoveAll(o =>
            {
                for (Transform t = o.transform; t != null; t = t.parent)
                    if (t.gameObject.destroyed) return o.destroyed = true;
                return false;
            });
        }

        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext())
                coroutines.Add((owner, routine, time + (routine.Current is WaitForSeconds wait ? wait.seconds : 0), frame));
        }

        internal static void Destroy(Object obj, float t) => destroys.Add((obj, time + t));

        internal static IEnumerable<Collider> Colliders() =>
            objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Collider>()).Where(c => c != null);

        /// <summary>The scripts' Awake, Start, Update and the like are private: they are called by name. An
        /// exception in one is printed and the frame goes on, as in Unity.</summary>
        static void Call(MonoBehaviour behaviour, string method, params object[] args)
        {
            try
            {
                behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(behaviour, args);
            }
            catch (TargetInvocationException e)
            {
                Console.WriteLine("error: " + e.InnerException.Message);
            }
        }
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float fixedDeltaTime = 0.02f;

        public static float time => (float)Player.time;

        /// <summary>
        /// deltaTime is a fixed 0.02 s times timeScale here, whereas Unity gives the measured
        /// length of the last frame.
        /// </summary>
        public static float deltaTime => 0.02f * timeScale;

        public static float smoothDeltaTime => deltaTime;
    }

    /// <summary>
    /// Only three keys exist here, unlike Unity's full KeyCode enum, so the host's press command
    /// rejects any other key name.
    /// </summary>
    public enum KeyCode { B, M, Escape }

    public static class Input
    {
        public static bool GetKey(KeyCode key) => Player.keys.Contains(key);
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        /// <summary>The new scene replaces the old at the start of the next frame.</summary>
        public static void LoadScene(string sceneName)
        {
            Console.WriteLine("scene: " + sceneName);
            Player.pendingScene = sceneName;
        }

        public static Scene GetActiveScene() => new Scene { name = Player.sceneName };
    }
}
