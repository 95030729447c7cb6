// Stand-in for the game engine, not the engine itself: scene objects, their components and the
// lookups by name, path and tag.
using System.Collections.Generic;

namespace UnityEngine
{
    public class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        internal bool prefab;

        public string tag { get; set; } = "Untagged";
        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            transform.gameObject = this;
            all.Add(this);
        }

        internal bool activeInHierarchy => activeSelf && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// A prefab, and all that hangs under it, stays outside the scene.
        /// </summary>
        internal bool inScene => !destroyed && (transform.parent is null ? !prefab : transform.parent.gameObject.inScene);

        internal bool live => inScene && activeInHierarchy;

        public void SetActive(bool value) => activeSelf = value;

        public bool CompareTag(string t) => tag == t;

        public T GetComponent<T>() where T : Component
        {
            foreach (Component c in components)
            {
                if (c is T found) return found;
            }
            return null;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T();
            Attach(c);
            Runner.Send(c, "Awake");
            return c;
        }

        internal void Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
        }

        /// <summary>
        /// A name, or a "Parent/Child" path; only objects active in the scene are found.
        /// </summary>
        public static GameObject Find(string name)
        {
            string[] path = name.Split('/');
            foreach (GameObject g in all)
            {
                if (g.name == path[path.Length - 1] && g.live && Under(g.transform.parent, path, path.Length - 2)) return g;
            }
            return null;
        }

        static bool Under(Transform t, string[] path, int i) => i < 0 || (!(t is null) && t.name == path[i] && Under(t.parent, path, i - 1));

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            var found = new List<GameObject>();
            foreach (GameObject g in all)
            {
                if (g.tag == tag && g.live) found.Add(g);
            }
            return found.ToArray();
        }
    }
}
