// Stand-in for the game engine, not the engine itself: the base of every engine object, with
// Instantiate, Destroy and the null checks that treat a destroyed object as null.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        internal readonly int id = ++count;
        static int count;
        string objectName;

        public virtual string name { get => objectName; set => objectName = value; }

        /// <summary>
        /// Copies the whole hierarchy of a GameObject, or of a component's GameObject, into the
        /// scene: public fields are copied, and those pointing into the copied hierarchy are pointed
        /// at the copies.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject source = original as GameObject ?? (original as Component).gameObject;
            var map = new Dictionary<Object, Object>();
            GameObject copy = Copy(source, null, position - source.transform.position, map);
            copy.name = source.name + "(Clone)";
            copy.SetActive(true);
            copy.transform.rotation = rotation;
            foreach (KeyValuePair<Object, Object> pair in map)
            {
                if (pair.Key is Component from && !(from is Transform))
                {
                    foreach (FieldInfo f in from.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
                    {
                        f.SetValue(pair.Value, Remap(f.GetValue(from), map));
                    }
                }
            }
            foreach (Object o in map.Values)
            {
                if (o is MonoBehaviour b) Runner.Send(b, "Awake");
            }
            return (T)map[original];
        }

        static GameObject Copy(GameObject o, Transform parent, Vector3 offset, Dictionary<Object, Object> map)
        {
            var g = new GameObject(o.name) { tag = o.tag };
            g.SetActive(o.activeSelf);
            g.transform.position = o.transform.position + offset;
            g.transform.rotation = o.transform.rotation;
            g.transform.parent = parent;
            map[o] = g;
            map[o.transform] = g.transform;
            foreach (Component c in o.components)
            {
                var n = (Component)Activator.CreateInstance(c.GetType(), true);
                g.Attach(n);
                map[c] = n;
            }
            foreach (Transform child in o.transform.children)
            {
                Copy(child.gameObject, g.transform, offset, map);
            }
            return g;
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o) return map.TryGetValue(o, out Object copy) ? copy : o;
            if (value is Array a)
            {
                var copy = (Array)a.Clone();
                for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
                return copy;
            }
            return value;
        }

        /// <summary>
        /// The object goes at the end of the frame, or once t seconds have passed.
        /// </summary>
        public static void Destroy(Object obj, float t = 0)
        {
            if (obj is GameObject g && !g.destroyed) Runner.destroys.Add((g, Runner.Now + t));
        }

        static bool Alive(Object o) => !(o is null) && !o.destroyed;

        public static bool operator ==(Object a, Object b) => Alive(a) ? Alive(b) && ReferenceEquals(a, b) : !Alive(b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => Alive(o);
        public override bool Equals(object o) => ReferenceEquals(this, o);
        public override int GetHashCode() => id;
    }
}
