// Stand-in for the Unity engine's UnityEngine.Object, SerializeField and Header: only what the game calls.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>Base of every engine object.</summary>
    public class Object
    {
        public string name = "";

        /// <summary>Copies the original's GameObject tree; fields that point into the tree point at the copies.</summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject copy = Copy(original as GameObject ?? ((Component)(Object)original).gameObject, null, map);
            foreach (Object made in map.Values)
            {
                for (Type t = made.GetType(); made is MonoBehaviour && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        object v = f.GetValue(made);
                        if (v is Object o && map.ContainsKey(o)) f.SetValue(made, map[o]);
                        else if (v is Array a)
                        {
                            Array b = (Array)a.Clone();
                            for (int i = 0; i < b.Length; i++)
                                if (b.GetValue(i) is Object e && map.ContainsKey(e)) b.SetValue(map[e], i);
                            f.SetValue(made, b);
                        }
                    }
                }
            }
            if (copy.activeInHierarchy) PlayerLoop.Activate(copy, true);
            return (T)map[original];
        }

        static GameObject Copy(GameObject from, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject go = new GameObject(from.name + "(Clone)", false) { tag = from.tag };
            map[from] = go;
            map[from.transform] = go.transform;
            go.transform.parent = parent;
            go.transform.localPosition = from.transform.localPosition;
            go.transform.localScale = from.transform.localScale;
            go.transform.eulerAngles = from.transform.eulerAngles;
            foreach (Component c in from.components)
            {
                if (c is Transform) continue;
                // MemberwiseClone copies every field with its current value, private unserialized
                // ones too, whereas Unity's Instantiate copies only serialized fields and leaves
                // the rest at their initial values.
                Component n = (Component)c.MemberwiseClone();
                if (n is MonoBehaviour m) m.awoken = m.started = false;
                map[c] = go.Attach(n);
            }
            foreach (Transform child in from.transform.children.ToArray()) Copy(child.gameObject, go.transform, map);
            go.active = from.active;
            return go;
        }

        /// <summary>The first active component of the type.</summary>
        public static T FindObjectOfType<T>() where T : Object
        {
            return (T)(Object)PlayerLoop.components.Find(c => c is T && c.gameObject.activeInHierarchy);
        }

        /// <summary>
        /// Gives the type's short name, where Unity prints the full name with its namespace, such
        /// as UnityEngine.GameObject.
        /// </summary>
        public override string ToString() { return name + " (" + GetType().Name + ")"; }
    }

    /// <summary>Marks a private field that the scene fills.</summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    /// <summary>Inspector heading; no effect here.</summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }
}
