// Stand-in for the Unity engine: the components that the game's objects are made of.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public string tag
        {
            get { return gameObject.tag; }
        }

        internal override bool IsDestroyed
        {
            get { return gameObject.destroyed; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var coroutine = new Coroutine(this, routine);
            Engine.coroutines.Add(coroutine);
            coroutine.Step();
            return coroutine;
        }

        public void StopCoroutine(Coroutine routine)
        {
            routine.stopped = true;
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 localScale = Vector3.one;

        public void Translate(Vector3 translation, Space relativeTo)
        {
            position += translation;
        }

        /// <summary>
        /// Only the position turns here, whereas Unity's RotateAround also turns the transform's
        /// rotation by the same angle.
        /// </summary>
        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            position = point + Quaternion.AngleAxis(angle, axis) * (position - point);
        }
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;

        public Vector2 position
        {
            get { return transform.position; }
        }
    }

    // A circle: radius times the transform's localScale.x.
    public class Collider2D : Behaviour
    {
        public float radius = 0.5f;

        internal bool Touches(Collider2D other)
        {
            Vector2 gap = transform.position - other.transform.position;
            float reach = radius * transform.localScale.x + other.radius * other.transform.localScale.x;
            return gap.x * gap.x + gap.y * gap.y < reach * reach;
        }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value)
        {
            bools[name] = value;
        }

        public bool GetBool(string name)
        {
            return bools.TryGetValue(name, out bool value) && value;
        }
    }

    // An orthographic camera of half-height 5 over a 1920x1080 screen.
    public class Camera : Behaviour
    {
        public static Camera main
        {
            get { return Engine.scene.Find(o => o.tag == "MainCamera")?.GetComponent<Camera>(); }
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float unit = 10f / 1080;
            var centre = transform.position;
            return new Vector3(centre.x + (position.x - 960) * unit, centre.y + (position.y - 540) * unit, centre.z + position.z);
        }
    }
}
