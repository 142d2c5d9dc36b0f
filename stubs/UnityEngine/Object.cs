// A plain stand-in for the Unity engine, which hosts these scripts and is not rebuilt here:
// objects, components and transforms, with only the members that the scripts call.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public string name { get; set; }

        public static implicit operator bool(Object obj)
        {
            return !ReferenceEquals(obj, null) && !obj.destroyed;
        }

        /// <summary>
        /// Destruction happens at once: the flag is set and the object leaves its lists during the
        /// call. Unity delays the actual destruction until after the current update loop.
        /// </summary>
        public static void Destroy(Object obj)
        {
            obj.destroyed = true;
            var component = obj as Component;
            if (component != null)
            {
                component.gameObject.components.Remove(component);
                return;
            }
            var gameObject = (GameObject)obj;
            GameObject.all.Remove(gameObject);
            gameObject.transform.parent = null;
            foreach (var child in gameObject.transform.children.ToArray())
                Destroy(child.gameObject);
            foreach (var part in gameObject.components)
                part.destroyed = true;
        }

        /// <summary>
        /// The cast to GameObject makes a component argument throw here, while Unity keeps that
        /// component's whole GameObject.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
            ((GameObject)target).kept = true;
        }
    }

    public sealed class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;

        public string tag = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            all.Add(this);
        }

        public Transform transform { get; }

        public GameObject gameObject
        {
            get { return this; }
        }

        public bool activeSelf { get; private set; } = true;

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            activeSelf = value;
            if (was != activeInHierarchy)
                Toggle(this, value);
        }

        static void Toggle(GameObject gameObject, bool on)
        {
            foreach (var behaviour in gameObject.components.OfType<MonoBehaviour>().ToArray())
                if (behaviour.awoken && behaviour.enabled)
                    Host.Send(behaviour, on ? "OnEnable" : "OnDisable");
            foreach (var child in gameObject.transform.children.ToArray())
                if (child.gameObject.activeSelf)
                    Toggle(child.gameObject, on);
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        /// <summary>
        /// Behaviours without the method are skipped silently. Unity's default SendMessage requires
        /// a receiver and logs an error when no component has the method.
        /// </summary>
        public void SendMessage(string methodName)
        {
            foreach (var behaviour in components.OfType<MonoBehaviour>().ToArray())
                Host.Send(behaviour, methodName);
        }

        public static GameObject Find(string name)
        {
            return all.FirstOrDefault(gameObject => gameObject.name == name && gameObject.activeInHierarchy);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public sealed class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;

        // A plain value: the stand-in does no transform math.
        public Vector3 position { get; set; }

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public Transform root
        {
            get { return parent == null ? this : parent.root; }
        }

        public int childCount
        {
            get { return children.Count; }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public Transform Find(string path)
        {
            var found = this;
            foreach (var name in path.Split('/'))
                if ((found = found.children.FirstOrDefault(child => child.gameObject.name == name)) == null)
                    return null;
            return found;
        }
    }
}
