// Stands in for Unity's engine: objects, components and the transform hierarchy the game's scripts use.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        /// <summary>An active copy in the scene of the object, its children and its components.</summary>
        public static GameObject Instantiate(GameObject original)
        {
            var copies = new Dictionary<Object, Object>();
            GameObject copy = Host.Copy(original, copies);
            copy.name = original.name + "(Clone)";
            foreach (var pair in copies)
                if (pair.Key is Component from && !(from is Transform))
                    Host.CopyFields(from, (Component)pair.Value, copies);
            return copy;
        }

        public static void Destroy(Object obj) => Host.Destroy(obj, 0);

        public static void Destroy(Object obj, float t) => Host.Destroy(obj, t);

        public static void DontDestroyOnLoad(Object target) => ((target as Component)?.gameObject ?? (GameObject)target).kept = true;
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal readonly bool prefab;
        internal bool kept;

        public GameObject(string name) : this(name, false) { }

        internal GameObject(string name, bool prefab)
        {
            this.name = name;
            this.prefab = prefab;
            transform = new Transform();
            transform.gameObject = this;
            Host.objects.Add(this);
        }

        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;

        /// <summary>False under an inactive parent, and for a prefab and its children.</summary>
        public bool activeInHierarchy => activeSelf && (transform.parent == null ? !prefab : transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// Only the flag is set: unlike Unity, no OnEnable or OnDisable is called.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T();
            Attach(component);
            return component;
        }

        internal void Attach(Component component)
        {
            component.gameObject = this;
            components.Add(component);
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        /// <summary>
        /// A name that no component has is ignored, unlike Unity, whose default SendMessage logs an
        /// error when nothing receives it.
        /// </summary>
        public void SendMessage(string methodName)
        {
            foreach (Component component in components.ToList())
                Host.Call(component, methodName);
        }

        public static GameObject Find(string name) => Host.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
    }

    public class Component : Object
    {
        internal bool awoken, started, destroyed;

        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public void SendMessage(string methodName) => gameObject.SendMessage(methodName);
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>Calls the method of that name, private ones included, after time seconds.</summary>
        public void Invoke(string methodName, float time) => Host.Schedule(time, this, () => Host.Call(this, methodName));

        public void StartCoroutine(IEnumerator routine) => Host.Step(this, routine);
    }

    public class Transform : Component
    {
        internal Transform parent;
        internal readonly List<Transform> children = new List<Transform>();

        /// <summary>
        /// position is kept apart from the parent, unlike Unity, where moving a parent moves its
        /// children.
        /// </summary>
        public Vector3 position { get; set; }
        public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);
        /// <summary>The angles the transform has been turned by, each 0 to 360.</summary>
        public Vector3 eulerAngles { get; internal set; }
        public int childCount => children.Count;

        public Transform GetChild(int index) => children[index];

        public void SetParent(Transform p)
        {
            parent?.children.Remove(this);
            parent = p;
            p?.children.Add(this);
        }

        public void Rotate(Vector3 eulers)
        {
            Vector3 e = eulerAngles;
            eulerAngles = new Vector3(Angle(e.x + eulers.x), Angle(e.y + eulers.y), Angle(e.z + eulers.z));
        }

        static float Angle(float a) => (a % 360 + 360) % 360;
    }
}
