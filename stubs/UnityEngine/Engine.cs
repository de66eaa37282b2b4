// Stand-in for the Unity engine's own loop (no Unity code): the host's side. The host registers each
// scene's builder by name and asks for frames of a fixed 1/60 s. A frame loads the scene that
// SceneManager.LoadSceneAsync asked for (every root object that DontDestroyOnLoad did not keep is destroyed
// first), runs Awake then OnEnable for new components of active objects, Start once before a component's
// first Update, Update, then due Invoke calls. Methods are found by name, public or not, like Unity.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<Component> components = new List<Component>();
        internal static readonly List<(MonoBehaviour behaviour, string method, float time)> invokes =
            new List<(MonoBehaviour, string, float)>();
        internal static string sceneToLoad;
        static readonly List<MonoBehaviour> pending = new List<MonoBehaviour>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly Dictionary<(Type, string), MethodInfo[]> methods = new Dictionary<(Type, string), MethodInfo[]>();
        static bool building;

        public static void RegisterScene(string name, Action build) => scenes[name] = build;

        /// <summary>A clean engine: no objects, scenes, listeners or time.</summary>
        public static void Reset()
        {
            roots.Clear();
            components.Clear();
            invokes.Clear();
            pending.Clear();
            scenes.Clear();
            sceneToLoad = null;
            Time.frameCount = 0;
            CodeControl.Message.Reset();
        }

        public static void RunSeconds(float seconds)
        {
            for (int i = 0; i < Math.Round(seconds / Time.deltaTime); i++) RunFrame();
        }

        public static void RunFrame()
        {
            Time.frameCount++;
            if (sceneToLoad != null) LoadScene();
            while (pending.Count > 0)
            {
                MonoBehaviour[] added = pending.ToArray();
                pending.Clear();
                foreach (MonoBehaviour behaviour in added)
                {
                    behaviour.registered = true;
                    if (!behaviour.destroyed && behaviour.gameObject.activeInHierarchy) Enable(behaviour);
                }
            }
            foreach (MonoBehaviour behaviour in Running())
            {
                if (!behaviour.started)
                {
                    behaviour.started = true;
                    Call(behaviour, "Start");
                }
            }
            foreach (MonoBehaviour behaviour in Running()) if (behaviour.started) Call(behaviour, "Update");
            foreach (var invoke in invokes.Where(i => i.time <= Time.time).ToArray())
            {
                invokes.Remove(invoke);
                if (!invoke.behaviour.destroyed) Call(invoke.behaviour, invoke.method);
            }
        }

        /// <summary>
        /// Calls a method by name on the object's components with arguments given as text, as Unity's button
        /// calls, animation events and curves do: each word is read as the parameter's type, and an
        /// AnimationEvent is made from a text and a float. Says whether any component has the method.
        /// </summary>
        public static bool CallWithText(GameObject target, string methodName, string[] words)
        {
            bool found = false;
            foreach (Component component in target.components.ToArray())
            {
                MethodInfo method = Methods(component.GetType(), methodName)
                    .OrderBy(m => Math.Abs(m.GetParameters().Sum(p => p.ParameterType == typeof(AnimationEvent) ? 2 : 1) - words.Length))
                    .FirstOrDefault();
                if (method == null) continue;
                var args = new List<object>();
                int word = 0;
                foreach (ParameterInfo parameter in method.GetParameters())
                {
                    if (parameter.ParameterType == typeof(AnimationEvent))
                        args.Add(new AnimationEvent { stringParameter = words[word++], floatParameter = float.Parse(words[word++], CultureInfo.InvariantCulture) });
                    else if (word < words.Length)
                        args.Add(Convert.ChangeType(words[word++], parameter.ParameterType, CultureInfo.InvariantCulture));
                    else
                        args.Add(parameter.HasDefaultValue ? parameter.DefaultValue : null);
                }
                Invoke(component, method, args.ToArray());
                found = true;
            }
            return found;
        }

        internal static void Log(string line)
        {
            if (!building) Debug.Log(line);
        }

        /// <summary>Sets a value a player sees and logs the line when it changes.</summary>
        internal static void SetSeen<T>(ref T field, T value, string line)
        {
            if (!Equals(field, value)) Log(line);
            field = value;
        }

        internal static void Added(Component component)
        {
            components.Add(component);
            if (component is MonoBehaviour behaviour) pending.Add(behaviour);
        }

        internal static void ActiveChanged(GameObject gameObject, bool active)
        {
            foreach (GameObject changed in gameObject.ActiveSubtree().ToArray())
            {
                foreach (MonoBehaviour behaviour in changed.components.OfType<MonoBehaviour>().ToArray())
                {
                    if (active && behaviour.registered && changed.activeInHierarchy) Enable(behaviour);
                    else if (!active && behaviour.awoken) Call(behaviour, "OnDisable");
                }
            }
        }

        internal static void Destroy(Component component)
        {
            component.destroyed = true;
            components.Remove(component);
            component.gameObject.components.Remove(component);
            if (component is MonoBehaviour behaviour && behaviour.awoken) Call(behaviour, "OnDestroy");
        }

        internal static void Call(MonoBehaviour target, string methodName, params object[] args)
        {
            MethodInfo method = Methods(target.GetType(), methodName).FirstOrDefault(m => m.GetParameters().Length >= args.Length);
            if (method != null)
                Invoke(target, method, method.GetParameters().Select((p, i) => i < args.Length ? args[i] : p.DefaultValue).ToArray());
        }

        /// <summary>As in Unity, an exception in a script is logged and the frame goes on.</summary>
        static void Invoke(Component target, MethodInfo method, object[] args)
        {
            try
            {
                method.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException.GetType().Name + ": " + e.InnerException.Message);
            }
        }

        static IEnumerable<MethodInfo> Methods(Type type, string name)
        {
            if (!methods.TryGetValue((type, name), out MethodInfo[] found))
            {
                var list = new List<MethodInfo>();
                for (Type t = type; t != null; t = t.BaseType)
                    list.AddRange(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .Where(m => m.Name == name));
                methods[(type, name)] = found = list.ToArray();
            }
            return found;
        }

        static void Enable(MonoBehaviour behaviour)
        {
            if (!behaviour.awoken)
            {
                behaviour.awoken = true;
                Call(behaviour, "Awake");
            }
            Call(behaviour, "OnEnable");
        }

        static IEnumerable<MonoBehaviour> Running() =>
            components.OfType<MonoBehaviour>().ToArray().Where(b => b.awoken && !b.destroyed && b.gameObject.activeInHierarchy);

        static void LoadScene()
        {
            string name = sceneToLoad;
            sceneToLoad = null;
            if (!scenes.TryGetValue(name, out Action build))
            {
                Debug.LogError("Scene '" + name + "' is not registered.");
                return;
            }
            foreach (GameObject root in roots.Where(r => !r.keptOnLoad).ToArray()) DestroyObject(root);
            building = true;
            build();
            building = false;
            Debug.Log("scene loaded: " + name);
        }

        static void DestroyObject(GameObject gameObject)
        {
            roots.Remove(gameObject);
            foreach (Transform child in gameObject.transform.children.ToArray()) DestroyObject(child.gameObject);
            foreach (Component component in gameObject.components.ToArray()) Destroy(component);
        }
    }
}
