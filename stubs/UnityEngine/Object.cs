// Stand-in for the game engine, which is not here: objects, components and transforms.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        public static implicit operator bool(Object o) => o is not null && !o.destroyed;

        public static bool operator ==(Object a, Object b)
        {
            bool liveA = a, liveB = b;
            return liveA && liveB ? ReferenceEquals(a, b) : liveA == liveB;
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        public override bool Equals(object other) => other is Object o ? this == o : other is null && !this;

        public override int GetHashCode() => base.GetHashCode();

        public static void Destroy(Object obj)
        {
            if (obj) Host.toDestroy.Add(obj);
        }

        public static Object Instantiate(Object original)
        {
            if (original is not GameObject source || !source) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject copy = source.Copy(null);
            copy.name = source.name + "(Clone)";
            // The clone is always made active, while Unity keeps the original's active state.
            copy.active = true;
            return copy;
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            var copy = (GameObject)Instantiate(original);
            // The rotation is ignored, while Unity applies it to the clone.
            copy.transform.position = position;
            return copy;
        }

        public static T Instantiate<T>(T original) where T : Object => (T)Instantiate((Object)original);
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Host.objects.Add(this);
        }

        public string tag { get; set; } = "Untagged";
        public bool active { get; set; } = true;
        public Transform transform { get; }
        public GameObject gameObject => this;

        public bool activeInHierarchy => active && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            component.Added();
            return component;
        }

        public Component[] GetComponentsInChildren(Type type) =>
            Self().Where(o => o.activeInHierarchy).SelectMany(o => o.components).Where(type.IsInstanceOfType).ToArray();

        internal IEnumerable<GameObject> Self() => transform.children.SelectMany(c => c.gameObject.Self()).Prepend(this);

        /// <summary>
        /// Only whole names match, while Unity's Find also takes a path through parents separated
        /// by slashes.
        /// </summary>
        public static GameObject Find(string name) =>
            Host.objects.FirstOrDefault(o => o.name == name && !o.destroyed && o.activeInHierarchy);

        internal void MarkDestroyed()
        {
            destroyed = true;
            foreach (Component c in components) c.destroyed = true;
        }

        internal GameObject Copy(Transform parent)
        {
            var copy = new GameObject(name) { tag = tag, active = active };
            copy.transform.localScale = transform.localScale;
            copy.transform.position = transform.position;
            copy.transform.parent = parent;
            foreach (Component c in components.Where(c => c is not Transform)) copy.components.Add(c.CopyTo(copy));
            foreach (Transform child in transform.children.ToList()) child.gameObject.Copy(copy.transform);
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }

        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public Component[] GetComponentsInChildren(Type type) => gameObject.GetComponentsInChildren(type);

        internal virtual void Added() { }

        internal virtual Component CopyTo(GameObject owner)
        {
            var copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            return copy;
        }
    }

    public class Behaviour : Component { }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        internal override Component CopyTo(GameObject owner)
        {
            var copy = (MonoBehaviour)base.CopyTo(owner);
            copy.started = false;
            return copy;
        }
    }

    public class Transform : Component
    {
        private Vector3 world;
        private Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);
        /// <summary>
        /// Forward is fixed along +z with no rotation, while Unity's follows the transform's
        /// rotation.
        /// </summary>
        public Vector3 forward => new Vector3(0, 0, 1);

        public Vector3 position
        {
            get => world;
            set
            {
                Vector3 shift = value - world;
                foreach (GameObject o in gameObject.Self()) o.transform.world = o.transform.world + shift;
            }
        }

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

        internal Vector3 lossyScale
        {
            get
            {
                Vector3 s = parent is null ? new Vector3(1, 1, 1) : parent.lossyScale;
                return new Vector3(s.x * localScale.x, s.y * localScale.y, s.z * localScale.z);
            }
        }

        public Transform FindChild(string name) => children.FirstOrDefault(c => c.gameObject.name == name);
    }
}
