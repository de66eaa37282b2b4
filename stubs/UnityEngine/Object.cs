// Stand-in for Unity's object model (UnityEngine.Object, GameObject, Component, Transform, RectTransform,
// MonoBehaviour); not Unity's code. Every GameObject has a RectTransform as its transform; world position is
// the parents' local positions added up. Showing or hiding an object writes a log line. The life cycle that
// runs the components is in Engine.cs.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject gameObject = target as GameObject ?? ((Component)target).gameObject;
            gameObject.keptOnLoad = true;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool keptOnLoad;

        public GameObject(string name)
        {
            this.name = name;
            // A GameObject made here gets a RectTransform as its transform. In Unity a plain
            // GameObject gets a Transform, and only UI objects get a RectTransform.
            transform = AddComponent<RectTransform>();
            Engine.roots.Add(this);
        }

        public Transform transform { get; }
        public string tag { get; set; } = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        internal string Path => transform.parent == null ? name : transform.parent.gameObject.Path + "/" + name;

        public void SetActive(bool value)
        {
            if (activeSelf == value) return;
            bool wasActive = activeInHierarchy;
            activeSelf = value;
            Engine.Log((value ? "shown: " : "hidden: ") + Path);
            if (wasActive != activeInHierarchy) Engine.ActiveChanged(this, value);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            Engine.Added(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T GetComponentInChildren<T>() => GetComponentsInChildren<T>().FirstOrDefault();

        /// <summary>Like Unity, only objects active in the hierarchy are searched.</summary>
        public T[] GetComponentsInChildren<T>() =>
            activeInHierarchy ? ActiveSubtree().SelectMany(o => o.components.OfType<T>()).ToArray() : new T[0];

        public void SendMessage(string methodName, object value = null)
        {
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToArray())
                Engine.Call(behaviour, methodName, value == null ? new object[0] : new[] { value });
        }

        /// <summary>Finds an active object by its path of names from the root, as Unity does.</summary>
        public static GameObject Find(string path)
        {
            string[] names = path.Split('/');
            // The first name is matched only against root objects here. Unity searches the whole
            // hierarchy for a name that has no slash.
            GameObject found = Engine.roots.FirstOrDefault(o => o.name == names[0]);
            for (int i = 1; i < names.Length && found != null; i++)
                found = found.transform.children.Select(c => c.gameObject).FirstOrDefault(o => o.name == names[i]);
            return found != null && found.activeInHierarchy ? found : null;
        }

        public static GameObject FindGameObjectWithTag(string tag) =>
            Engine.components.OfType<Transform>().Select(t => t.gameObject).FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);

        /// <summary>This object and those below it that are active themselves, under active parents.</summary>
        internal IEnumerable<GameObject> ActiveSubtree()
        {
            yield return this;
            foreach (Transform child in transform.children.ToArray())
                if (child.gameObject.activeSelf)
                    foreach (GameObject gameObject in child.gameObject.ActiveSubtree()) yield return gameObject;
        }
    }

    public class Component : Object
    {
        internal bool destroyed;

        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        internal string Path => gameObject.Path;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();

        public Transform parent { get; private set; }
        public Vector3 localPosition { get; set; }
        /// <summary>
        /// Only the parents' local positions are added here. Unity also applies the parents'
        /// rotation and scale.
        /// </summary>
        public Vector3 position => parent == null ? localPosition : parent.position + localPosition;
        public int childCount => children.Count;

        public Transform GetChild(int index) => children[index];

        /// <summary>
        /// This ignores rotation and scale, as position does, unlike Unity.
        /// </summary>
        public Vector3 InverseTransformPoint(Vector3 point) => point - position;

        /// <summary>
        /// The local position stays as it is here. Unity's SetParent by default keeps the world
        /// position and changes the local one.
        /// </summary>
        public void SetParent(Transform newParent)
        {
            if (parent == null) Engine.roots.Remove(gameObject); else parent.children.Remove(this);
            parent = newParent;
            if (parent == null) Engine.roots.Add(gameObject); else parent.children.Add(this);
        }
    }

    public class RectTransform : Transform
    {
        /// <summary>The size; set by the host, as Unity's layout would give it.</summary>
        public Rect rect { get; set; }
        public Vector2 anchoredPosition { get => localPosition; set => localPosition = value; }
    }

    public class MonoBehaviour : Component
    {
        internal bool registered, awoken, started;

        public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Time.time + time));

        public static void print(object message) => Debug.Log(message);
    }
}
