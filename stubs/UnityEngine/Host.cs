// Stand-in for the Unity engine, not the engine: the host part, which runs frames, coroutines,
// invokes and destroys, and hands in what the player's device and the physics would. The example
// and the tests drive the scripts through it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        class Routine { public MonoBehaviour owner; public IEnumerator body; public int frame; public double time; }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<(MonoBehaviour owner, string method, double time)> invokes = new List<(MonoBehaviour, string, double)>();
        static readonly List<(Object obj, double time)> doomed = new List<(Object, double)>();
        static readonly Dictionary<(Type, string, Type), MethodInfo> methods = new Dictionary<(Type, string, Type), MethodInfo>();
        static readonly Dictionary<string, int> repeats = new Dictionary<string, int>();
        static double now;
        static int frame;

        public static string prefsPath = "PlayerPrefs.txt";
        // The scene a script asked for with Application.LoadLevel, until the host loads it.
        public static string sceneToLoad;
        public static bool quitting;
        // With collapse on, a message already said is only counted until Flush.
        public static bool collapse;
        // Exceptions thrown by the scripts: as in Unity they are told and the frame goes on.
        public static int errors;

        // A new launch of the program: empty scene, normal time, saved preferences read anew.
        public static void Launch()
        {
            ClearScene();
            now = frame = errors = 0;
            Time.timeScale = 1f;
            Input.held.Clear();
            sceneToLoad = null;
            quitting = false;
            PlayerPrefs.values = null;
            ConsoliAds.Reset();
        }

        public static void ClearScene()
        {
            foreach (GameObject o in objects.ToList()) DestroyNow(o);
            routines.Clear();
            invokes.Clear();
            doomed.Clear();
        }

        public static void Frame(float step = 1f / 60)
        {
            frame++;
            Time.deltaTime = step * Time.timeScale;
            now += Time.deltaTime;
            foreach (MonoBehaviour b in Behaviours())
                if (!b.started && b.isActiveAndEnabled) { b.started = true; Call(b, "Start"); }
            foreach (MonoBehaviour b in Behaviours())
                if (b.started && b.isActiveAndEnabled) Call(b, "Update");
            foreach (var i in invokes.Where(i => Due(i.time)).ToList())
            {
                invokes.Remove(i);
                if (i.owner) Call(i.owner, i.method);
            }
            foreach (Routine r in routines.Where(r => r.frame < frame && Due(r.time)).ToList())
            {
                routines.Remove(r);
                if (r.owner && r.owner.gameObject.activeInHierarchy) Step(r);
            }
            foreach (MonoBehaviour b in Behaviours())
                if (b.started && b.isActiveAndEnabled) Call(b, "LateUpdate");
            foreach (var d in doomed.Where(d => Due(d.time)).ToList())
            {
                doomed.Remove(d);
                DestroyNow(d.obj);
            }
            Input.down.Clear();
            Input.up.Clear();
            Input.touches.Clear();
        }

        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds * 60); i > 0; i--) Frame();
        }

        static bool Due(double time) => now + 1e-5 >= time;

        static List<MonoBehaviour> Behaviours() => objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

        // Components of a type in the scene, inactive ones too, in the order they were made.
        public static List<T> FindAll<T>() => objects.SelectMany(o => o.components).OfType<T>().ToList();
        public static T Find<T>() => FindAll<T>().FirstOrDefault();

        // Takes an object out of the scene, as a prefab that Instantiate copies.
        public static GameObject Prefab(GameObject o)
        {
            objects.Remove(o);
            foreach (Transform child in o.transform.children) Prefab(child.gameObject);
            return o;
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body) => Step(new Routine { owner = owner, body = body });

        static void Step(Routine r)
        {
            try
            {
                if (!r.body.MoveNext()) return;
            }
            catch (Exception e) { Error(r.owner, "coroutine", e); return; }
            r.frame = frame;
            r.time = now + (r.body.Current is WaitForSeconds w ? w.seconds : 0);
            routines.Add(r);
        }

        internal static void Invoke(MonoBehaviour owner, string method, float delay) => invokes.Add((owner, method, now + delay));

        internal static void Destroy(Object obj, float delay) => doomed.Add((obj, now + delay));

        static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            obj.destroyed = true;
            if (obj is GameObject o)
            {
                foreach (Transform child in o.transform.children.ToList()) DestroyNow(child.gameObject);
                foreach (Component c in o.components) c.destroyed = true;
                o.transform.parent = null;
                objects.Remove(o);
            }
            else if (obj is Component c) c.gameObject.components.Remove(c);
        }

        // Calls a method by name, private ones too, with no argument or with the one given.
        internal static void Call(MonoBehaviour b, string name, object arg = null)
        {
            var key = (b.GetType(), name, arg?.GetType());
            if (!methods.TryGetValue(key, out MethodInfo m))
            {
                for (Type t = b.GetType(); m == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(c => c.Name == name && (c.GetParameters().Length == 0
                            || arg != null && c.GetParameters().Length == 1 && c.GetParameters()[0].ParameterType.IsInstanceOfType(arg)));
                methods[key] = m;
            }
            if (m == null) return;
            try { m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { arg }); }
            catch (TargetInvocationException e) { Error(b, name, e.InnerException); }
        }

        static void Error(MonoBehaviour b, string where, Exception e)
        {
            errors++;
            Say($"[error] {b.GetType().Name}.{where}: {e.GetType().Name}: {e.Message}");
        }

        // A button press: the public method of that name on every behaviour of an active object.
        public static int Press(string method)
        {
            int pressed = 0;
            foreach (MonoBehaviour b in Behaviours().Where(b => b.gameObject.activeInHierarchy))
            {
                MethodInfo m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public, Type.EmptyTypes);
                if (m == null || !m.DeclaringType.IsSubclassOf(typeof(MonoBehaviour))) continue;
                pressed++;
                Call(b, method);
            }
            return pressed;
        }

        // Both sides of a trigger get the message (OnTriggerEnter, OnTriggerStay, OnTriggerExit).
        public static void Trigger(GameObject a, GameObject b, string message)
        {
            a.SendMessage(message, ColliderOf(b));
            b.SendMessage(message, ColliderOf(a));
        }

        static Collider ColliderOf(GameObject o) => o.GetComponent<Collider>() ?? o.AddComponent<Collider>();

        public static void Collide(GameObject a, GameObject b)
        {
            a.SendMessage("OnCollisionEnter", new Collision(b));
            b.SendMessage("OnCollisionEnter", new Collision(a));
        }

        public static void Key(KeyCode key, bool down)
        {
            if (down) { Input.held.Add(key); Input.down.Add(key); }
            else { Input.held.Remove(key); Input.up.Add(key); }
        }

        // One touch for the next frame.
        public static void Touch(TouchPhase phase, Vector2 position) => Input.touches.Add(new Touch { phase = phase, position = position });

        // Fills a behaviour's unset public object fields with blank, inactive objects.
        public static void Fill(MonoBehaviour b)
        {
            foreach (FieldInfo f in b.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                if (f.GetValue(b) != null || !typeof(Object).IsAssignableFrom(f.FieldType)) continue;
                if (!typeof(Component).IsAssignableFrom(f.FieldType) && f.FieldType != typeof(GameObject))
                {
                    var blank = (Object)Activator.CreateInstance(f.FieldType);
                    blank.name = f.Name;
                    f.SetValue(b, blank);
                    continue;
                }
                var o = new GameObject(f.Name);
                o.SetActive(false);
                f.SetValue(b, f.FieldType == typeof(GameObject) ? o
                    : f.FieldType == typeof(Transform) ? o.transform
                    : o.Attach((Component)Activator.CreateInstance(f.FieldType)));
            }
        }

        public static void Say(string message)
        {
            message ??= "";
            if (collapse && repeats.ContainsKey(message)) { repeats[message]++; return; }
            if (collapse) repeats[message] = 0;
            Console.WriteLine(message);
        }

        // Tells how often each collapsed message came again, and starts counting anew.
        public static void Flush()
        {
            foreach (var r in repeats.Where(r => r.Value > 0)) Console.WriteLine($"  ({r.Key}: {r.Value} more times)");
            repeats.Clear();
        }
    }
}
