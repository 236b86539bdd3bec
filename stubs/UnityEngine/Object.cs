// A stand-in for the Unity engine: objects, their components and their place in the scene.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Tracks objects in a scene list, clones hierarchies and calls script messages by reflection.
    /// </summary>
    public class Object
    {
        public string name;

        public static GameObject Instantiate(GameObject original) => Clone(original, null);

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject clone = Instantiate(original);
            // The rotation argument is ignored in this stub, unlike Unity, which gives the clone
            // that rotation.
            clone.transform.position = position;
            return clone;
        }

        public static void Destroy(GameObject obj) => Engine.destroyed.Add(obj);

        static GameObject Clone(GameObject original, Transform parent)
        {
            GameObject clone = new GameObject(parent == null ? original.name + "(Clone)" : original.name) { tag = original.tag, activeSelf = original.activeSelf };
            clone.transform.parent = parent;
            clone.transform.local = original.transform.local;
            foreach (Component component in original.components)
            {
                clone.components.Add(component.Copy(clone));
            }
            foreach (Transform child in original.transform.children.ToList())
            {
                Clone(child.gameObject, clone.transform);
            }
            if (parent == null)
            {
                clone.Awake();
            }
            return clone;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform;
        public bool activeSelf = true;
        public List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            Engine.scene.Add(this);
        }

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// Only sets the flag here; Unity also sends OnEnable or OnDisable.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;

        /// <summary>
        /// The Transform is not in components, so GetComponent&lt;Transform&gt;() gives null here,
        /// unlike Unity, which returns the transform.
        /// </summary>
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            if (activeInHierarchy)
            {
                component.Send("Awake");
            }
            return component;
        }

        public static GameObject FindGameObjectWithTag(string tag) => Engine.scene.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);

        internal void Awake()
        {
            foreach (GameObject o in Engine.scene.Where(o => o.transform.IsChildOf(transform) && o.activeInHierarchy).ToList())
            {
                o.components.ForEach(c => c.Send("Awake"));
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        internal Component Copy(GameObject owner)
        {
            Component copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            return copy;
        }

        // Calls a script's message (Awake, Start, Update, OnTriggerEnter) by its name, private ones included, as Unity does.
        internal void Send(string message, params object[] args)
        {
            GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);
        }
    }

    public class Transform : Component
    {
        internal Vector3 local;
        Transform parentTransform;
        internal List<Transform> children = new List<Transform>();

        public Vector3 position
        {
            // Parent rotation and scale are ignored here; Unity applies them to world positions.
            get => parent == null ? local : parent.position + local;
            set => local = parent == null ? value : value + parent.position * -1;
        }

        public Transform parent
        {
            get => parentTransform;
            set
            {
                Vector3 world = position;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = world;
            }
        }

        internal Vector3 eulerAngles;

        public void Rotate(Vector3 angles) => eulerAngles += angles;

        internal bool IsChildOf(Transform other) => this == other || parent != null && parent.IsChildOf(other);
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
    }
}
