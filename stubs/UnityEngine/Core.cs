// Stand-in for the Unity engine, not the engine: objects, components and behaviours, with only
// the members the scripts call. Frames, coroutines and messages are run by Host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        // As in Unity, an object tests false once it is null or destroyed.
        public static implicit operator bool(Object o) => o is not null && !o.destroyed;

        public static void Destroy(Object obj, float t = 0f) => Host.Destroy(obj, t);

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = original.Clone(null);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }

        internal object Copy() => MemberwiseClone();
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        bool active = true;
        internal readonly List<Component> components = new List<Component>();
        public Transform transform { get; }

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            transform = (Transform)Attach(new Transform());
            Host.objects.Add(this);
        }

        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public void SetActive(bool value) => active = value;
        public bool CompareTag(string tag) => this.tag == tag;

        public T AddComponent<T>() where T : Component, new() => (T)Attach(new T());
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);

        internal Component Attach(Component c)
        {
            c.gameObject = this;
            c.name = name;
            components.Add(c);
            return c;
        }

        public static GameObject FindGameObjectWithTag(string tag) =>
            Host.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);

        // Calls the named method, private ones too, on every behaviour of this object.
        public void SendMessage(string methodName, object value = null)
        {
            foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList())
                Host.Call(b, methodName, value);
        }

        internal GameObject Clone(Transform parent)
        {
            var copy = new GameObject(name) { tag = tag, active = active };
            copy.transform.parent = parent;
            copy.transform.localPosition = transform.localPosition;
            copy.transform.localRotation = transform.localRotation;
            foreach (Component c in components.Where(c => c is not Transform))
            {
                var clone = (Component)c.Copy();
                if (clone is MonoBehaviour b) b.started = false;
                copy.Attach(clone);
            }
            foreach (Transform child in transform.children.ToList())
                child.gameObject.Clone(copy.transform);
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
        public bool isActiveAndEnabled => enabled && gameObject.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        // Runs to the first yield now; Host resumes it on WaitForSeconds or the next frame.
        public void StartCoroutine(IEnumerator routine) => Host.StartCoroutine(this, routine);

        public void Invoke(string methodName, float time) => Host.Invoke(this, methodName, time);

        public static void print(object message) => Debug.Log(message);
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class TooltipAttribute : Attribute
    {
        public TooltipAttribute(string tooltip) { }
    }
}

namespace UnityEngine.AI
{
    // Present so that `using UnityEngine.AI;` compiles; no script uses a type from it.
    public class NavMeshAgent : Behaviour { }
}

namespace UnityEngine.SceneManagement
{
    // Present so that `using UnityEngine.SceneManagement;` compiles; no script uses a type from it.
    public static class SceneManager { }
}
