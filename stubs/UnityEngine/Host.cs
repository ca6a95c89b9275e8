// Stands in for Unity's engine: the player loop and scene loading, with the small side a host program drives.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// The host's side: a builder for each scene name, the first scene, frames of a given length,
    /// a key pressed for one frame, and whether Quit was called.
    /// </summary>
    public static class Host
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static readonly List<Timer> timers = new List<Timer>();
        static readonly List<Object> doomed = new List<Object>();
        static string nextScene;
        static double now;
        static int frame;
        internal static KeyCode key;

        /// <summary>The scene's objects in the order they were made.</summary>
        public static IReadOnlyList<GameObject> Objects => objects;
        public static string Scene { get; private set; }
        public static bool QuitCalled { get; internal set; }

        public static void AddScene(string name, Action build) => builders[name] = build;

        /// <summary>A template kept out of the scene, for Instantiate.</summary>
        public static GameObject Prefab(string name) => new GameObject(name, true);

        /// <summary>Drops everything left from before and builds the first scene.</summary>
        public static void Start(string scene)
        {
            objects.Clear();
            timers.Clear();
            doomed.Clear();
            nextScene = null;
            QuitCalled = false;
            Build(scene);
        }

        public static void Run(float seconds, float frameLength)
        {
            for (double t = frameLength; t < seconds + frameLength / 2; t += frameLength)
                Frame(frameLength);
        }

        public static void Press(KeyCode pressed, float frameLength)
        {
            key = pressed;
            Frame(frameLength);
        }

        public static void Frame(float seconds)
        {
            frame++;
            now += seconds;
            Time.deltaTime = seconds;
            // Awake and Start run at the start of the next Frame for anything made or added since
            // the last one, unlike Unity, which calls Awake at once in AddComponent or Instantiate
            // on an active object.
            Pass(c => !c.awoken, c => { c.awoken = true; Call(c, "Awake"); });
            Pass(c => c.awoken && !c.started && c.enabled, c => { c.started = true; Call(c, "Start"); });
            Pass(c => c.started && c.enabled, c => Call(c, "Update"));
            key = KeyCode.None;
            foreach (Timer timer in timers.Where(t => t.frame < frame && t.due <= now + 1e-6).OrderBy(t => t.due).ToList()) {
                timers.Remove(timer);
                if (timer.owner == null || !timer.owner.destroyed)
                    timer.action();
            }
            foreach (Object target in doomed.ToList())
                Remove(target);
            doomed.Clear();
            if (nextScene != null) {
                string name = nextScene;
                nextScene = null;
                foreach (GameObject o in objects.Where(o => o.transform.parent == null && !o.kept).ToList())
                    Remove(o);
                Build(name);
            }
        }

        static void Pass(Func<MonoBehaviour, bool> ready, Action<MonoBehaviour> run)
        {
            foreach (GameObject o in objects.ToList())
                foreach (MonoBehaviour c in o.components.OfType<MonoBehaviour>().ToList())
                    if (o.activeInHierarchy && !c.destroyed && ready(c))
                        run(c);
        }

        static void Build(string name)
        {
            Scene = name;
            if (builders.TryGetValue(name, out Action build))
                build();
        }

        internal static void Load(string name) => nextScene = name;

        internal static void Call(Component component, string name)
        {
            if (!methods.TryGetValue((component.GetType(), name), out MethodInfo method)) {
                for (Type t = component.GetType(); t != null && method == null; t = t.BaseType)
                    method = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                methods[(component.GetType(), name)] = method;
            }
            // An exception from a script leaves Frame and ends the host program, unlike Unity,
            // which logs it and goes on with the next script.
            method?.Invoke(component, BindingFlags.DoNotWrapExceptions, null, null, null);
        }

        internal static void Schedule(float delay, Component owner, Action action) =>
            timers.Add(new Timer { due = now + delay, frame = frame, owner = owner, action = action });

        internal static void Step(MonoBehaviour owner, IEnumerator routine)
        {
            // The coroutine stops only when its owner is destroyed; unlike Unity, making its
            // object inactive does not stop it.
            if (routine.MoveNext())
                Schedule(routine.Current is WaitForSeconds wait ? wait.seconds : 0, owner, () => Step(owner, routine));
        }

        internal static void Destroy(Object target, float delay)
        {
            if (delay > 0)
                Schedule(delay, null, () => doomed.Add(target));
            else
                doomed.Add(target);
        }

        static void Remove(Object target)
        {
            if (target is Component component) {
                component.destroyed = true;
                component.gameObject.components.Remove(component);
                return;
            }
            var o = (GameObject)target;
            o.transform.SetParent(null);
            Forget(o);
        }

        static void Forget(GameObject o)
        {
            objects.Remove(o);
            foreach (Component component in o.components)
                component.destroyed = true;
            foreach (Transform child in o.transform.children)
                Forget(child.gameObject);
        }

        internal static GameObject Copy(GameObject original, Dictionary<Object, Object> copies)
        {
            var copy = new GameObject(original.name);
            copy.SetActive(original.activeSelf);
            copies[original] = copy;
            copies[original.transform] = copy.transform;
            copy.transform.position = original.transform.position;
            copy.transform.localScale = original.transform.localScale;
            copy.transform.eulerAngles = original.transform.eulerAngles;
            foreach (Component component in original.components) {
                var c = (Component)Activator.CreateInstance(component.GetType(), true);
                copy.Attach(c);
                copies[component] = c;
            }
            foreach (Transform child in original.transform.children)
                Copy(child.gameObject, copies).transform.SetParent(copy.transform);
            return copy;
        }

        /// <summary>Copies the field values, pointing references inside the copied object at the copies.</summary>
        internal static void CopyFields(Component from, Component to, Dictionary<Object, Object> copies)
        {
            for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
                    if (field.IsInitOnly)
                        continue;
                    object value = field.GetValue(from);
                    if (value is Object o && copies.TryGetValue(o, out Object copy))
                        value = copy;
                    else if (value is Array array)
                        value = array.Clone();
                    field.SetValue(to, value);
                }
        }

        class Timer
        {
            public double due;
            public int frame;
            public Component owner;
            public Action action;
        }
    }
}
