// Stand-in for the Unity engine's player loop and scene loading: sends scripts their messages
// frame by frame, runs coroutines, and fills a loaded script's empty serialized fields as a scene would.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>Plays the engine's part for the host and the tests.</summary>
    public static class PlayerLoop
    {
        const BindingFlags Declared = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Component> components = new List<Component>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();

        /// <summary>Every GameObject, in the order made.</summary>
        public static IReadOnlyList<GameObject> Objects { get { return objects; } }

        /// <summary>The live components of a type, in the order made.</summary>
        public static List<Component> Live(Type type) { return components.FindAll(type.IsInstanceOfType); }

        /// <summary>Clears the scene, the time, the input and the PlayerPrefs.</summary>
        public static void Reset()
        {
            objects.Clear();
            components.Clear();
            coroutines.Clear();
            Input.keysDown.Clear();
            Input.mousePressed = false;
            Input.mousePosition = Vector3.zero;
            Time.time = 0;
            PlayerPrefs.DeleteAll();
        }

        /// <summary>Makes a GameObject with the script, fills its fields and activates it.</summary>
        public static Component Load(Type type)
        {
            GameObject go = new GameObject(type.Name, false);
            Component c = go.AddComponent(type);
            Fill(c, type);
            go.SetActive(true);
            return c;
        }

        static void Fill(Component owner, Type type)
        {
            if (type.BaseType != typeof(MonoBehaviour)) Fill(owner, type.BaseType);
            foreach (FieldInfo f in type.GetFields(Declared))
            {
                if ((!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) || f.GetValue(owner) != null) continue;
                Type t = f.FieldType;
                if (!t.IsArray)
                {
                    f.SetValue(owner, Make(t, f.Name, owner));
                    continue;
                }
                Array a = Array.CreateInstance(t.GetElementType(), 3);
                Color[] colors = { Color.red, Color.green, Color.blue };
                for (int i = 0; i < 3; i++)
                    a.SetValue(t == typeof(Color[]) ? colors[i] : Make(t.GetElementType(), f.Name + i, owner), i);
                f.SetValue(owner, a);
            }
        }

        static object Make(Type t, string name, Component owner)
        {
            if (t == typeof(Sprite)) return new Sprite { name = name };
            if (t != typeof(GameObject) && !typeof(Component).IsAssignableFrom(t)) return null;
            if (t.Namespace == null)
            {
                Component found = components.Find(c => c != owner && t.IsInstanceOfType(c));
                if (found != null) return found;
                GameObject root = new GameObject(name, false);
                Component made = root.AddComponent(t);
                Fill(made, t);
                root.SetActive(true);
                return made;
            }
            GameObject go = new GameObject(name);
            go.transform.parent = owner.transform;
            if (t == typeof(GameObject)) return go;
            if (t == typeof(Transform)) return go.transform;
            return go.AddComponent(t);
        }

        /// <summary>Runs frames of 1/60 s for the given seconds.</summary>
        public static void Run(float seconds)
        {
            for (int i = 0; i < Math.Max(1, (int)Math.Round(seconds * 60)); i++) Frame();
        }

        /// <summary>One frame: Start, Update, coroutines, LateUpdate.</summary>
        public static void Frame()
        {
            // Every frame here lasts exactly 1/60 s, where Unity measures the real time each frame
            // took.
            Time.deltaTime = 1 / 60f;
            Time.time += Time.deltaTime;
            foreach (MonoBehaviour m in Running())
            {
                if (m.started || !Running().Contains(m)) continue;
                m.started = true;
                if (Send(m, "Start") is IEnumerator routine) m.StartCoroutine(routine);
            }
            foreach (MonoBehaviour m in Running()) if (m.enabled) Send(m, "Update");
            foreach (Coroutine c in coroutines.ToArray()) if (Time.time >= c.resumeTime - 1e-4f) Step(c);
            foreach (MonoBehaviour m in Running()) if (m.enabled) Send(m, "LateUpdate");
            Input.keysDown.Clear();
        }

        static List<MonoBehaviour> Running()
        {
            List<MonoBehaviour> list = new List<MonoBehaviour>();
            foreach (Component c in components)
                if (c is MonoBehaviour m && m.enabled && m.gameObject.activeInHierarchy) list.Add(m);
            return list;
        }

        internal static void Step(Coroutine c)
        {
            if (!coroutines.Contains(c)) return;
            if (!c.routine.MoveNext()) coroutines.Remove(c);
            else c.resumeTime = Time.time + (c.routine.Current is WaitForSeconds w ? w.seconds : 0.001f);
        }

        internal static void Activate(GameObject go, bool on)
        {
            foreach (Component c in go.components.ToArray())
            {
                if (on) Enable(c);
                else if (c is MonoBehaviour m)
                {
                    if (m.enabled) Send(m, "OnDisable");
                    coroutines.RemoveAll(r => r.owner == m);
                }
            }
            foreach (Transform child in go.transform.children.ToArray())
                if (child.gameObject.activeSelf) Activate(child.gameObject, on);
        }

        internal static void Enable(Component c)
        {
            if (!(c is MonoBehaviour m)) return;
            if (!m.awoken)
            {
                m.awoken = true;
                Send(m, "Awake");
            }
            if (m.enabled) Send(m, "OnEnable");
        }

        /// <summary>Calls a message by name on the script's own class, private ones too.</summary>
        static object Send(MonoBehaviour m, string message)
        {
            for (Type t = m.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
            {
                MethodInfo method = t.GetMethod(message, Declared);
                if (method != null) return method.Invoke(m, null);
            }
            return null;
        }
    }
}
