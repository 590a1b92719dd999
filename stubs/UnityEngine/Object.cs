// Stand-in for the Unity engine: Object and GameObject, with Instantiate, Destroy, Find and components.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public string name { get; set; }

        internal virtual bool IsDestroyed
        {
            get { return destroyed; }
        }

        /// <summary>
        /// The rotation argument is ignored here, whereas Unity gives the clone that rotation.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var clone = new GameObject(original.name + "(Clone)");
            clone.tag = original.tag;
            foreach (var component in original.components.Skip(1))
            {
                clone.Add((Component)Activator.CreateInstance(component.GetType()));
            }
            for (int i = 0; i < original.components.Count; i++)
            {
                var from = original.components[i];
                var to = clone.components[i];
                foreach (var field in from.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                {
                    var value = field.GetValue(from);
                    if (ReferenceEquals(value, original))
                    {
                        value = clone;
                    }
                    else if (value is Component part && ReferenceEquals(part.gameObject, original))
                    {
                        value = clone.components[original.components.IndexOf(part)];
                    }
                    field.SetValue(to, value);
                }
                if (from is Behaviour behaviour)
                {
                    ((Behaviour)to).enabled = behaviour.enabled;
                }
            }
            clone.transform.position = position;
            return clone;
        }

        public static void Destroy(GameObject obj)
        {
            Engine.destroying.Add(obj);
        }

        public static T[] FindObjectsOfType<T>() where T : Component
        {
            return Engine.Components<T>().ToArray();
        }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = (object)a == null || a.IsDestroyed;
            bool bNull = (object)b == null || b.IsDestroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return ReferenceEquals(this, other);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();

        public string tag = "Untagged";

        public Transform transform { get; }

        public GameObject(string name) : this(name, true)
        {
        }

        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            if (inScene)
            {
                Engine.scene.Add(this);
            }
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T();
            Add(component);
            return component;
        }

        internal void Add(Component component)
        {
            component.gameObject = this;
            components.Add(component);
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public static GameObject Find(string name)
        {
            return Engine.scene.Find(o => o.name == name);
        }
    }
}
