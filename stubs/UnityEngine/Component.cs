// Stand-in for the game engine, not the engine itself: components, behaviours, the transform
// with its hierarchy, the animator and the colliders.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        /// <summary>
        /// This tag is read-only here, while in Unity a component's tag can also be set.
        /// </summary>
        public string tag => gameObject.tag;
        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

        public bool CompareTag(string t) => gameObject.CompareTag(t);
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// This is a plain field, so changing it calls no OnEnable or OnDisable, unlike Unity.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        /// <summary>
        /// Calls the named method, private ones too, after time seconds and then every repeatRate
        /// seconds.
        /// </summary>
        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Runner.invokes.Add(new Runner.Invoke { target = this, method = methodName, due = Runner.Now + time, interval = repeatRate });
        }
    }

    public enum Space { World }

    public class Transform : Component
    {
        Vector3 worldPosition;
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        /// <summary>
        /// Setting rotation here does not turn the children, unlike Unity, where they turn about
        /// their parent.
        /// </summary>
        public Quaternion rotation { get; set; } = Quaternion.identity;

        /// <summary>
        /// The children move with their parent.
        /// </summary>
        public Vector3 position
        {
            get => worldPosition;
            set
            {
                Vector3 step = value - worldPosition;
                worldPosition = value;
                foreach (Transform child in children) child.position += step;
            }
        }

        public Vector3 eulerAngles { set => rotation = Quaternion.Euler(value); }

        /// <summary>
        /// Keeps the world position.
        /// </summary>
        public Transform parent
        {
            get => parentTransform;
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public int childCount => children.Count;

        public Transform GetChild(int index) => children[index];

        public void Translate(Vector3 translation, Space relativeTo) => position += translation;

        public void LookAt(Transform target) => LookAt(target.position);

        public void LookAt(Vector3 worldPosition) => rotation = Quaternion.LookRotation(worldPosition - position);
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, int> integers = new Dictionary<string, int>();

        public void SetInteger(string name, int value) => integers[name] = value;

        public int GetInteger(string name) => integers.TryGetValue(name, out int value) ? value : 0;
    }

    public class Collider : Component
    {
    }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;
    }
}
