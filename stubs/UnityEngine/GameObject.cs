// Stand-in for the Unity engine (not Unity's code): GameObject, components, Transform and
// MonoBehaviour, with active state, parenting and the lookups the game uses.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfValue = true;
        internal bool isAsset;
        internal bool keepOnLoad;
        private readonly Transform ownTransform;

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name) : this(name, false)
        {
            MakeRoot();
        }

        internal GameObject(string name, bool isAsset)
        {
            this.name = name;
            this.isAsset = isAsset;
            ownTransform = new Transform();
            Attach(ownTransform);
        }

        public Transform transform
        {
            get { return ownTransform; }
        }

        public bool activeSelf
        {
            get { return activeSelfValue; }
        }

        public bool activeInHierarchy
        {
            get
            {
                if (destroyed || !activeSelfValue)
                {
                    return false;
                }
                Transform parent = ownTransform.parent;
                return parent == null ? !isAsset && PlayerLoop.roots.Contains(this) : parent.gameObject.activeInHierarchy;
            }
        }

        public void SetActive(bool value)
        {
            if (activeSelfValue == value)
            {
                return;
            }
            // Unity calls OnEnable or OnDisable when activity changes. This stub calls neither,
            // only Awake for scripts that have not yet woken.
            activeSelfValue = value;
            if (value)
            {
                PlayerLoop.Activate(this);
            }
        }

        public T AddComponent<T>() where T : Component
        {
            T component = (T)System.Activator.CreateInstance(typeof(T), true);
            Attach(component);
            PlayerLoop.Activate(this);
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (Component component in components)
            {
                if (component is T match && !component.destroyed)
                {
                    return match;
                }
            }
            return default(T);
        }

        internal Component GetComponent(System.Type type)
        {
            foreach (Component component in components)
            {
                if (type.IsInstanceOfType(component) && !component.destroyed)
                {
                    return component;
                }
            }
            return null;
        }

        /// <summary>Finds an active object by name, or by a path from a root object.</summary>
        public static GameObject Find(string name)
        {
            foreach (GameObject root in new List<GameObject>(PlayerLoop.roots))
            {
                GameObject found = root.FindActive(name);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        private GameObject FindActive(string path)
        {
            if (!activeInHierarchy)
            {
                return null;
            }
            if (name == path)
            {
                return this;
            }
            if (path.StartsWith(name + "/"))
            {
                Transform child = transform.Find(path.Substring(name.Length + 1));
                if (child != null && child.gameObject.activeInHierarchy)
                {
                    return child.gameObject;
                }
            }
            foreach (Transform child in transform.children)
            {
                GameObject found = child.gameObject.FindActive(path);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        internal void Attach(Component component)
        {
            component.owner = this;
            components.Add(component);
        }

        internal void MakeRoot()
        {
            if (!PlayerLoop.roots.Contains(this))
            {
                PlayerLoop.roots.Add(this);
            }
        }

        /// <summary>
        /// Unity calls OnDestroy on the scripts of a destroyed object. This stub calls no script
        /// method.
        /// </summary>
        internal override void DestroyObject()
        {
            if (destroyed)
            {
                return;
            }
            PlayerLoop.roots.Remove(this);
            if (transform.parent != null)
            {
                transform.parent.children.Remove(transform);
            }
            MarkDestroyed();
        }

        private void MarkDestroyed()
        {
            destroyed = true;
            foreach (Component component in components)
            {
                component.destroyed = true;
            }
            foreach (Transform child in transform.children)
            {
                child.gameObject.MarkDestroyed();
            }
        }
    }

    public class Component : Object
    {
        internal GameObject owner;

        public GameObject gameObject
        {
            get { return owner; }
        }

        public Transform transform
        {
            get { return owner.transform; }
        }

        public override string name
        {
            get { return owner.name; }
            set { owner.name = value; }
        }

        public T GetComponent<T>()
        {
            return owner.GetComponent<T>();
        }

        internal override void DestroyObject()
        {
            destroyed = true;
            owner.components.Remove(this);
        }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class Transform : Component, IEnumerable
    {
        internal readonly List<Transform> children = new List<Transform>();
        private Transform parentTransform;

        public Vector3 localPosition { get; set; }

        public Vector3 localScale { get; set; } = Vector3.one;

        /// <summary>
        /// In Unity, localEulerAngles and rotation describe one rotation, so setting either changes
        /// the other. Here they are separate stored values.
        /// </summary>
        public Vector3 localEulerAngles { get; set; }

        public Quaternion rotation { get; set; } = Quaternion.identity;

        public Transform parent
        {
            get { return parentTransform; }
            set { SetParent(value); }
        }

        public Transform root
        {
            get { return parentTransform == null ? this : parentTransform.root; }
        }

        public int childCount
        {
            get { return children.Count; }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public void SetParent(Transform newParent)
        {
            // Unity's SetParent keeps the world position by changing local values. This stub keeps
            // localPosition, localScale and rotation as they were.
            SetParentQuiet(newParent);
            if (newParent == null && !gameObject.isAsset)
            {
                gameObject.MakeRoot();
            }
            PlayerLoop.Activate(gameObject);
        }

        internal void SetParentQuiet(Transform newParent)
        {
            if (parentTransform != null)
            {
                parentTransform.children.Remove(this);
            }
            PlayerLoop.roots.Remove(gameObject);
            parentTransform = newParent;
            if (newParent != null)
            {
                newParent.children.Add(this);
            }
        }

        /// <summary>Follows a "/"-separated path of child names, inactive children included.</summary>
        public Transform Find(string path)
        {
            Transform current = this;
            foreach (string part in path.Split('/'))
            {
                current = current.children.Find(child => child.name == part);
                if (current == null)
                {
                    return null;
                }
            }
            return current;
        }

        public IEnumerator GetEnumerator()
        {
            return new List<Transform>(children).GetEnumerator();
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            // Unity will not start a coroutine on an inactive object and logs an error. This stub
            // starts it anyway and runs it to its first yield.
            Coroutine coroutine = new Coroutine(this, routine);
            PlayerLoop.coroutines.Add(coroutine);
            PlayerLoop.Advance(coroutine);
            return coroutine;
        }
    }

    public class Animator : Behaviour
    {
    }
}
