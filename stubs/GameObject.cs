// Stand-in for the Unity engine's GameObject: components, tag, activation.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>An object of the scene holding components.</summary>
    public sealed class GameObject : Object
    {
        internal bool active;
        internal readonly List<Component> components = new List<Component>();
        /// <summary>
        /// Any string is accepted as a tag in this stub, unlike Unity, which throws when a tag not
        /// defined in the project is set.
        /// </summary>
        public string tag = "Untagged";
        public Transform transform { get; }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool active)
        {
            this.name = name;
            this.active = active;
            transform = (Transform)Attach(new Transform());
            PlayerLoop.objects.Add(this);
        }

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            active = value;
            if (was != activeInHierarchy) PlayerLoop.Activate(this, !was);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            Component c = Attach((Component)Activator.CreateInstance(type));
            if (activeInHierarchy) PlayerLoop.Enable(c);
            return c;
        }

        internal Component Attach(Component c)
        {
            c.gameObject = this;
            c.name = name;
            components.Add(c);
            PlayerLoop.components.Add(c);
            return c;
        }

        public T GetComponent<T>() where T : Component { return (T)components.Find(c => c is T); }
    }
}
