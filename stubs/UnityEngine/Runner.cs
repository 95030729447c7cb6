// Stand-in for the game engine, not the engine itself: the runner that the example host and the
// tests drive. It loads registered scenes and steps frames of 1/60 s, calling the scripts'
// messages by name as the engine does.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Runner
    {
        public const float Step = 1f / 60;

        /// <summary>
        /// Scene builders by scene name.
        /// </summary>
        public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();

        /// <summary>
        /// Set by Application.Quit.
        /// </summary>
        public static bool Quit;

        /// <summary>
        /// Seconds since the program started.
        /// </summary>
        public static double Now { get; private set; }

        internal class Invoke
        {
            public MonoBehaviour target;
            public string method;
            public double due;
            public float interval;
        }

        internal static string pending;
        static UI.Button clicked;
        internal static readonly List<Invoke> invokes = new List<Invoke>();
        internal static readonly List<(GameObject target, double due)> destroys = new List<(GameObject, double)>();
        static HashSet<(SphereCollider, SphereCollider)> touching = new HashSet<(SphereCollider, SphereCollider)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>
        /// The objects of the scene that are active in its hierarchy, in the order they were made.
        /// </summary>
        public static List<GameObject> Objects => GameObject.all.Where(g => g.live).ToList();

        /// <summary>
        /// Takes an object and all under it out of the scene, as a template for Instantiate.
        /// </summary>
        public static GameObject Prefab(GameObject g)
        {
            g.prefab = true;
            return g;
        }

        /// <summary>
        /// Every object goes and the scene registered under the name is built; a name with no scene
        /// prints an error and the scene stays.
        /// </summary>
        public static void Load(string scene)
        {
            if (!Scenes.TryGetValue(scene, out Action build))
            {
                Console.Error.WriteLine("Scene '" + scene + "' couldn't be loaded: no scene is registered under that name.");
                return;
            }
            foreach (GameObject g in GameObject.all.ToList()) Kill(g);
            GameObject.all.Clear();
            invokes.Clear();
            destroys.Clear();
            touching.Clear();
            Input.held.Clear();
            Input.down.Clear();
            Quit = false;
            build();
        }

        /// <summary>
        /// Holds the keys for the given seconds (at least one frame); they go down on the first.
        /// </summary>
        public static void Run(float seconds, params KeyCode[] keys)
        {
            int frames = Math.Max(1, (int)Math.Round(seconds * 60));
            Input.held.UnionWith(keys);
            Input.down.UnionWith(keys);
            for (int i = 0; i < frames; i++)
            {
                Frame();
                Input.down.Clear();
            }
            Input.held.Clear();
        }

        /// <summary>
        /// Clicks the button in one frame, after its Start calls and before its Update calls, where
        /// the engine's event system hands out clicks.
        /// </summary>
        public static void Click(UI.Button button)
        {
            clicked = button;
            Run(0);
        }

        static void Frame()
        {
            Now += Step;
            Time.deltaTime = Time.smoothDeltaTime = Step;
            List<MonoBehaviour> behaviours = Objects.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
            foreach (MonoBehaviour b in behaviours)
            {
                if (Runs(b) && !b.started)
                {
                    b.started = true;
                    Send(b, "Start");
                }
            }
            clicked?.onClick.Invoke();
            clicked = null;
            foreach (MonoBehaviour b in behaviours)
            {
                if (Runs(b)) Send(b, "Update");
            }
            foreach (Invoke i in invokes.ToList())
            {
                if (i.target.destroyed) invokes.Remove(i);
                else if (i.due <= Now + 1e-9)
                {
                    i.due += i.interval;
                    Send(i.target, i.method);
                }
            }
            Triggers();
            foreach ((GameObject target, double due) d in destroys.ToList())
            {
                if (d.due > Now + 1e-9) continue;
                destroys.Remove(d);
                Kill(d.target);
            }
            if (pending != null)
            {
                string scene = pending;
                pending = null;
                Load(scene);
            }
        }

        static bool Runs(MonoBehaviour b) => b.enabled && !b.destroyed && b.gameObject.live;

        /// <summary>
        /// OnTriggerEnter and OnTriggerExit to the behaviours of both objects when two sphere
        /// colliders start or stop overlapping, then OnTriggerStay for each pair that overlaps.
        /// </summary>
        static void Triggers()
        {
            List<SphereCollider> colliders = Objects.SelectMany(g => g.components.OfType<SphereCollider>()).ToList();
            var now = new HashSet<(SphereCollider, SphereCollider)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    SphereCollider a = colliders[i], b = colliders[j];
                    if (Vector3.Distance(a.transform.position, b.transform.position) <= a.radius + b.radius) now.Add(a.id < b.id ? (a, b) : (b, a));
                }
            }
            foreach ((SphereCollider a, SphereCollider b) p in now.Except(touching).ToList()) Touch(p.a, p.b, "OnTriggerEnter");
            foreach ((SphereCollider a, SphereCollider b) p in touching.Except(now).ToList())
            {
                if (!p.a.destroyed && !p.b.destroyed) Touch(p.a, p.b, "OnTriggerExit");
            }
            foreach ((SphereCollider a, SphereCollider b) p in now) Touch(p.a, p.b, "OnTriggerStay");
            touching = now;
        }

        static void Touch(SphereCollider a, SphereCollider b, string message)
        {
            foreach (MonoBehaviour m in a.gameObject.components.OfType<MonoBehaviour>().ToList()) Send(m, message, b);
            foreach (MonoBehaviour m in b.gameObject.components.OfType<MonoBehaviour>().ToList()) Send(m, message, a);
        }

        static void Kill(GameObject g)
        {
            if (g.destroyed) return;
            g.destroyed = true;
            g.transform.destroyed = true;
            foreach (Component c in g.components) c.destroyed = true;
            foreach (Transform child in g.transform.children.ToList()) Kill(child.gameObject);
            if (!(g.transform.parent is null) && !g.transform.parent.destroyed) g.transform.parent = null;
            GameObject.all.Remove(g);
        }

        /// <summary>
        /// Calls a message by name, private methods too; one that throws is printed to standard
        /// error, as the engine's console shows it, and the frame goes on.
        /// </summary>
        internal static void Send(Component c, string message, params object[] args)
        {
            Type type = c.GetType();
            if (!methods.TryGetValue((type, message), out MethodInfo method))
            {
                methods[(type, message)] = method = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            }
            try
            {
                method?.Invoke(c, args);
            }
            catch (TargetInvocationException e)
            {
                Console.Error.WriteLine(e.InnerException);
            }
        }
    }
}
