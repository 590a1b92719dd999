// Stand-in for the Unity engine: the frame loop with its physics and coroutines, time, input and scene loading.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    // The stand-in's own: runs the game a frame at a time, at a fixed step.
    public static class Engine
    {
        public const float step = 0.02f;
        static long frames;
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal static readonly List<GameObject> destroying = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        internal static double time
        {
            get { return frames * 0.02; }
        }

        // A GameObject out of the scene, that only serves Instantiate.
        public static GameObject Prefab(string name)
        {
            return new GameObject(name, false);
        }

        public static void Run(float seconds)
        {
            for (int i = (int)MathF.Round(seconds / step); i > 0; i--)
            {
                Frame();
            }
        }

        public static void Frame()
        {
            frames++;
            var scripts = Components<MonoBehaviour>().ToList();
            foreach (var script in scripts.Where(s => s.enabled && !s.started))
            {
                script.started = true;
                Call(script, "Start");
            }
            Send(scripts, "FixedUpdate");
            Physics();
            Send(scripts, "Update");
            foreach (var coroutine in coroutines.ToList())
            {
                if (!coroutine.stopped && !coroutine.owner.IsDestroyed && coroutine.due <= time + 1e-4)
                {
                    coroutine.Step();
                }
            }
            Send(scripts, "LateUpdate");
            foreach (var obj in destroying)
            {
                obj.destroyed = true;
                scene.Remove(obj);
            }
            destroying.Clear();
            if (SceneManager.loading >= 0)
            {
                scene.ForEach(o => o.destroyed = true);
                scene.Clear();
                int index = SceneManager.loading;
                SceneManager.loading = -1;
                SceneManager.Builders[index]();
            }
            coroutines.RemoveAll(c => c.stopped || c.owner.IsDestroyed);
        }

        internal static IEnumerable<T> Components<T>()
        {
            return scene.SelectMany(o => o.components).OfType<T>();
        }

        /// <summary>
        /// Every overlapping pair of enabled colliders gets OnTriggerEnter2D with no trigger flag
        /// or Rigidbody2D needed, whereas Unity sends trigger messages only when one collider is a
        /// trigger and one has a body.
        /// </summary>
        static void Physics()
        {
            foreach (var body in Components<Rigidbody2D>())
            {
                body.transform.position += body.velocity * step;
            }
            var colliders = Components<Collider2D>().Where(c => c.enabled).ToList();
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    if (colliders[i].Touches(colliders[j]))
                    {
                        now.Add((colliders[i], colliders[j]));
                    }
                }
            }
            var entered = now.Where(pair => !touching.Contains(pair)).ToList();
            var left = touching.Where(pair => !now.Contains(pair)).ToList();
            touching = now;
            foreach (var (a, b) in entered)
            {
                Send(a.gameObject, "OnTriggerEnter2D", b);
                Send(b.gameObject, "OnTriggerEnter2D", a);
            }
            foreach (var (a, b) in left)
            {
                Send(a.gameObject, "OnTriggerExit2D", b);
                Send(b.gameObject, "OnTriggerExit2D", a);
            }
        }

        static void Send(List<MonoBehaviour> scripts, string message)
        {
            foreach (var script in scripts.Where(s => s.enabled && s.started))
            {
                Call(script, message);
            }
        }

        static void Send(GameObject obj, string message, Collider2D other)
        {
            if (!obj.destroyed)
            {
                foreach (var script in obj.components.OfType<MonoBehaviour>().ToList())
                {
                    Call(script, message, other);
                }
            }
        }

        static void Call(MonoBehaviour script, string message, params object[] args)
        {
            var key = (script.GetType(), message);
            if (!methods.TryGetValue(key, out var method))
            {
                method = script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                methods[key] = method;
            }
            try
            {
                method?.Invoke(script, BindingFlags.DoNotWrapExceptions, null, args, null);
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e);
            }
        }
    }

    public class Coroutine
    {
        internal readonly MonoBehaviour owner;
        readonly IEnumerator routine;
        internal double due;
        internal bool stopped;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            this.routine = routine;
        }

        internal void Step()
        {
            try
            {
                stopped = !routine.MoveNext();
                due = Engine.time + ((routine.Current as WaitForSeconds)?.seconds ?? Engine.step);
            }
            catch (Exception e)
            {
                stopped = true;
                Console.Error.WriteLine(e);
            }
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public static class Time
    {
        /// <summary>
        /// Always 0.02 here, whereas Unity's deltaTime in Update is the last frame's real duration.
        /// </summary>
        public static float deltaTime
        {
            get { return Engine.step; }
        }
    }

    public enum KeyCode
    {
        /// <summary>
        /// Only E is defined, whereas Unity's KeyCode names every key, so Enum.TryParse in play/
        /// accepts no other key name.
        /// </summary>
        E
    }

    public enum Space
    {
        World
    }

    public static class Input
    {
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();

        // The setter is the stand-in's, for play/ and the tests.
        public static Vector3 mousePosition { get; set; }

        public static float GetAxisRaw(string axisName)
        {
            // An axis never set reads 0 here, whereas Unity throws for an axis missing from its
            // input settings.
            return axes.TryGetValue(axisName, out float value) ? value : 0;
        }

        public static bool GetKey(KeyCode key)
        {
            return keys.Contains(key);
        }

        // The stand-in's: holds an axis at -1, 0 or 1.
        public static void SetAxisRaw(string axisName, float value)
        {
            axes[axisName] = Math.Sign(value);
        }

        // The stand-in's: holds or releases a key.
        public static void SetKey(KeyCode key, bool held)
        {
            if (held)
            {
                keys.Add(key);
            }
            else
            {
                keys.Remove(key);
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        internal static int loading = -1;

        // The stand-in's: the scene builders in build order, set by play/.
        public static Action[] Builders;

        public static void LoadScene(int sceneBuildIndex)
        {
            loading = sceneBuildIndex;
        }
    }
}
