// Stand-in for the Unity engine: objects, components and the transform hierarchy, only the
// members the scripts call.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        internal virtual bool Alive => !destroyed;

        // A destroyed object compares equal to null, as in Unity.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || !a.Alive, bNull = b is null || !b.Alive;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => other is Object o && this == o;
        public override int GetHashCode() => base.GetHashCode();

        /// <summary>
        /// Takes effect at once, where Unity waits until the end of the frame; a component passed
        /// here is left in place, where Unity removes it.
        /// </summary>
        public static void Destroy(Object obj) => (obj as GameObject)?.DestroyTree();

        // Copies the whole hierarchy into the running scene at root level.
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            // A component original fails this cast, though Unity's Instantiate accepts one; copied
            // fields still point at the original's objects, where Unity redirects references
            // inside the copied hierarchy to the copy.
            GameObject copy = ((GameObject)(Object)original).Copy(null);
            copy.name += "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy as T;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public bool activeSelf = true;
        public string tag = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            Host.Objects.Add(this);
        }

        public Transform transform => (Transform)components[0];
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value) => activeSelf = value;
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            c.owner = this;
            components.Add(c);
            return c;
        }

        public static GameObject Find(string name) => Host.Objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

        internal void DestroyTree()
        {
            if (destroyed)
                return;
            foreach (Transform child in transform)
                child.gameObject.DestroyTree();
            transform.SetParent(null);
            destroyed = true;
            Host.Objects.Remove(this);
        }

        internal GameObject Copy(Transform parent)
        {
            GameObject copy = new GameObject(name) { activeSelf = activeSelf, tag = tag };
            copy.transform.parent = parent;
            parent?.children.Add(copy.transform);
            copy.transform.localPosition = transform.localPosition;
            foreach (Component c in components.Skip(1))
                copy.components.Add(c.CopyTo(copy));
            foreach (Transform child in transform)
                child.gameObject.Copy(copy.transform);
            return copy;
        }
    }

    public class Component : Object
    {
        internal GameObject owner;

        public GameObject gameObject => owner;
        public Transform transform => owner.transform;
        public override string name { get => owner.name; set => owner.name = value; }
        internal override bool Alive => !owner.destroyed;

        public T GetComponent<T>() => owner.GetComponent<T>();

        public T GetComponentInChildren<T>()
        {
            T found = GetComponent<T>();
            foreach (Transform child in transform)
                if (found == null && child.gameObject.activeInHierarchy)
                    found = child.GetComponentInChildren<T>();
            return found;
        }

        public T GetComponentInParent<T>() =>
            GetComponent<T>() ?? (transform.parent == null ? default : transform.parent.GetComponentInParent<T>());

        internal virtual Component CopyTo(GameObject copy)
        {
            Component c = (Component)MemberwiseClone();
            c.owner = copy;
            return c;
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext())
                Host.coroutines.Add((this, routine));
        }

        internal override Component CopyTo(GameObject copy)
        {
            MonoBehaviour c = (MonoBehaviour)base.CopyTo(copy);
            c.started = false;
            return c;
        }
    }

    public class Transform : Component, IEnumerable
    {
        internal Transform parent;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion rotation;

        public Vector3 position
        {
            // Parent rotation and scale are ignored: world position is just the sum of local
            // positions.
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        public void SetParent(Transform newParent)
        {
            Vector3 world = position;
            parent?.children.Remove(this);
            parent = newParent;
            newParent?.children.Add(this);
            position = world;
        }

        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
    }
}
