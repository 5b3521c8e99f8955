// Stand-in for the Unity engine, which is not on these machines (not rebuilt): game objects,
// components, transforms and behaviours, with the plain behaviour that the game's scripts call.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        public string name;

        public static implicit operator bool(Object o) { return o != null && !o.destroyed; }

        public static void Destroy(Object o) { Host.destroyQueue.Add(o); }

        /// <summary>
        /// The rotation argument is ignored in this stub, whereas Unity gives the copy that
        /// rotation; only the position is set.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject go = original.Clone(null);
            go.transform.position = position;
            return go;
        }
    }

    public class GameObject : Object
    {
        List<Component> components = new List<Component>();
        bool active = true;
        public string tag = "Untagged";
        public int layer;

        /// <summary>Made in the active scene; a RectTransform among the types makes it a UI object.</summary>
        public GameObject(string name, params Type[] types)
        {
            this.name = name;
            transform = (Transform)AddComponent(Array.IndexOf(types, typeof(RectTransform)) >= 0 ? typeof(RectTransform) : typeof(Transform));
            foreach (Type t in types)
                if (t != typeof(RectTransform)) AddComponent(t);
            Host.roots.Add(this);
        }

        public Transform transform { get; private set; }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy { get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
        /// <summary>
        /// Only the flag changes in this stub; Unity also sends OnEnable or OnDisable to the
        /// object's enabled behaviours when the state changes.
        /// </summary>
        public void SetActive(bool value) { active = value; }

        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
                if (c is T t) return t;
            return default(T);
        }

        public T[] GetComponents<T>()
        {
            List<T> found = new List<T>();
            foreach (Component c in components)
                if (c is T t) found.Add(t);
            return found.ToArray();
        }

        public T GetComponentInChildren<T>()
        {
            // The object's own component is returned here even when the object is inactive, unlike
            // Unity, which by default returns a component only from an active object.
            T found = GetComponent<T>();
            foreach (Transform child in transform.children)
                if (found == null && child.gameObject.activeSelf) found = child.gameObject.GetComponentInChildren<T>();
            return found;
        }

        internal GameObject Clone(Transform parent)
        {
            GameObject go = (GameObject)MemberwiseClone();
            go.components = new List<Component>();
            foreach (Component c in components) go.components.Add(c.Clone(go));
            go.transform = (Transform)go.components[0];
            go.transform.children = new List<Transform>();
            go.transform.parentTransform = parent;
            foreach (Transform child in transform.children) go.transform.children.Add(child.gameObject.Clone(go.transform).transform);
            if (parent == null) Host.roots.Add(go);
            return go;
        }

        /// <summary>"/A/B" or "A/B" is a path from a root object; a bare name matches at any depth.</summary>
        public static GameObject Find(string name)
        {
            string[] path = name.TrimStart('/').Split('/', 2);
            foreach (GameObject go in Host.Objects())
            {
                if (go.name != path[0] || (name.Contains("/") && go.transform.parent != null)) continue;
                Transform found = path.Length > 1 ? go.transform.FindChild(path[1]) : go.transform;
                if (found != null && found.gameObject.activeInHierarchy) return found.gameObject;
            }
            return null;
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            // An undefined tag gives an empty array in this stub, unlike Unity, which throws.
            return Host.Objects().FindAll(go => go.tag == tag && go.activeInHierarchy).ToArray();
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            GameObject[] found = FindGameObjectsWithTag(tag);
            return found.Length > 0 ? found[0] : null;
        }

        public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public T[] GetComponents<T>() { return gameObject.GetComponents<T>(); }
        public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }

        internal virtual Component Clone(GameObject owner)
        {
            Component c = (Component)MemberwiseClone();
            c.gameObject = owner;
            return c;
        }
    }

    /// <summary>Positions are world positions; a parent only places the object in the hierarchy.</summary>
    public class Transform : Component
    {
        internal List<Transform> children = new List<Transform>();
        internal Transform parentTransform;
        Vector3 euler;
        public Vector3 position;

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                if (parentTransform == null) Host.roots.Remove(gameObject); else parentTransform.children.Remove(this);
                parentTransform = value;
                if (value == null) Host.roots.Add(gameObject); else value.children.Add(this);
            }
        }

        public Vector3 eulerAngles
        {
            get { return euler; }
            set { euler = new Vector3(Wrap(value.x), Wrap(value.y), Wrap(value.z)); }
        }

        static float Wrap(float degrees) { return (degrees % 360 + 360) % 360; }

        public Vector3 up
        {
            // Only the z angle counts in this stub; Unity derives up from the whole rotation.
            get { float z = euler.z * Mathf.Deg2Rad; return new Vector3(-Mathf.Sin(z), Mathf.Cos(z), 0); }
        }

        public void Rotate(Vector3 angles) { eulerAngles = euler + angles; }

        /// <summary>A path of names below this transform, inactive children included.</summary>
        public Transform FindChild(string path)
        {
            Transform t = this;
            foreach (string part in path.Split('/'))
            {
                t = t.children.Find(c => c.gameObject.name == part);
                if (t == null) return null;
            }
            return t;
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition;
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken, started;

        public void StartCoroutine(IEnumerator routine) { Host.StartCoroutine(this, routine); }

        public void StartCoroutine(string methodName)
        {
            StartCoroutine((IEnumerator)Host.Method(GetType(), methodName).Invoke(this, null));
        }

        internal override Component Clone(GameObject owner)
        {
            MonoBehaviour b = (MonoBehaviour)base.Clone(owner);
            b.awoken = b.started = false;
            return b;
        }
    }
}
