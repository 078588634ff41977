// Stand-in for the Unity engine, which is not rebuilt here: objects, components and behaviours.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        public static implicit operator bool(Object obj) => obj is not null && !obj.destroyed;

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copy = new GameObject(original.name + "(Clone)") { tag = original.tag };
            copy.SetActive(original.activeSelf);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }

        /// <summary>Takes effect at the end of the frame, or after t seconds of game time.</summary>
        public static void Destroy(Object obj, float t = 0) => Player.Destroy(obj, t);
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Player.objects.Add(this);
        }

        public bool activeSelf { get; private set; } = true;

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public Transform transform { get; }

        public GameObject gameObject => this;

        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        public T[] GetComponents<T>() where T : Component => components.OfType<T>().ToArray();

        /// <summary>The first active object of the scene with this tag.</summary>
        public static GameObject FindGameObjectWithTag(string tag) => Player.objects.Find(o => o.tag == tag && o.activeInHierarchy);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        /// <summary>Runs the coroutine up to its first yield at once; the player loop resumes it.</summary>
        public void StartCoroutine(IEnumerator routine) => Player.Resume(this, routine);

        public void StartCoroutine(string methodName) =>
            StartCoroutine((IEnumerator)GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(this, null));
    }

    /// <summary>Position is in the world: a parent only links activity and destruction.</summary>
    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Transform parent;

        /// <summary>Degrees about the transform's own axes.</summary>
        public void Rotate(float xAngle, float yAngle, float zAngle) => rotation = rotation * Quaternion.Euler(new Vector3(xAngle, yAngle, zAngle));

        /// <summary>Points the forward axis at the target, keeping the world's up (no roll).</summary>
        public void LookAt(Transform target)
        {
            Vector3 d = target.position - position;
            float toDegrees = 180f / System.MathF.PI;
            float pitch = -System.MathF.Atan2(d.y, System.MathF.Sqrt(d.x * d.x + d.z * d.z));
            rotation = Quaternion.Euler(new Vector3(pitch * toDegrees, System.MathF.Atan2(d.x, d.z) * toDegrees, 0));
        }

        public Vector3 TransformDirection(Vector3 direction) => rotation * direction;
    }
}
