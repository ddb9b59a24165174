// Stand-in for the Unity engine's object model: Object, GameObject, Component, Transform, Behaviour, MonoBehaviour.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    public class Object
    {
        internal bool destroyed;
        public virtual string name { get; set; }

        static bool Gone(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
        public static implicit operator bool(Object o) { return !Gone(o); }
        public static bool operator ==(Object a, Object b) { return Gone(a) || Gone(b) ? Gone(a) && Gone(b) : ReferenceEquals(a, b); }
        public static bool operator !=(Object a, Object b) { return !(a == b); }

        /// <summary>
        /// Only a GameObject can be cloned here: a Component argument fails the cast and throws
        /// InvalidCastException, while Unity clones the component's GameObject and returns the
        /// matching component of the copy.
        /// </summary>
        public static Object Instantiate(Object original) { return Engine.Clone((GameObject)original); }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject go = Engine.Clone((GameObject)original);
            go.transform.position = position;
            go.transform.rotation = rotation;
            return go;
        }
        public static void Destroy(Object obj) { Engine.Destroy(obj); }
        public static void DestroyObject(Object obj) { Engine.Destroy(obj); }
        public static void DontDestroyOnLoad(Object obj)
        {
            GameObject go = obj as GameObject ?? ((Component)obj).gameObject;
            go.transform.root.gameObject.kept = true;
        }
    }

    public sealed class GameObject : Object
    {
        public override string name { get; set; }
        public string tag { get; set; }
        public int layer { get; set; }
        public bool activeSelf { get; private set; }
        internal bool kept;
        internal bool prefab;
        internal readonly List<Component> components = new List<Component>();
        public Transform transform { get; private set; }

        public GameObject(string name)
        {
            this.name = name;
            tag = "Untagged";
            activeSelf = true;
            transform = new Transform();
            transform.go = this;
            components.Add(transform);
            Engine.Register(this);
        }

        internal bool InScene { get { return !transform.root.gameObject.prefab; } }
        public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
        public bool active { get { return activeSelf; } set { SetActive(value); } }

        public void SetActive(bool value)
        {
            if (activeSelf == value) return;
            List<GameObject> all = transform.Subtree();
            List<bool> before = all.ConvertAll(g => g.activeInHierarchy);
            activeSelf = value;
            for (int i = 0; i < all.Count; i++)
                if (before[i] != all[i].activeInHierarchy) Engine.Switched(all[i], !before[i]);
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in components)
                if (!c.destroyed && type.IsInstanceOfType(c)) return c;
            return null;
        }
        public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
        public Component[] GetComponents(Type type) { return components.FindAll(c => !c.destroyed && type.IsInstanceOfType(c)).ToArray(); }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            c.go = this;
            components.Add(c);
            Engine.Added(c);
            return c;
        }

        public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public Camera camera { get { return GetComponent<Camera>(); } }
        public Collider collider { get { return GetComponent<Collider>(); } }
        public GUIText guiText { get { return GetComponent<GUIText>(); } }

        public void SendMessage(string methodName) { SendMessage(methodName, null); }
        public void SendMessage(string methodName, object value)
        {
            foreach (Component c in components.ToArray())
                if (!c.destroyed) Engine.Send(c, methodName, value);
        }

        static IEnumerable<GameObject> Live()
        {
            foreach (GameObject go in Engine.Objects())
                if (go.InScene && go.activeInHierarchy) yield return go;
        }
        /// <summary>
        /// Compares whole names only; Unity treats a '/' in the name as a path down the hierarchy.
        /// </summary>
        public static GameObject Find(string name)
        {
            foreach (GameObject go in Live()) if (go.name == name) return go;
            return null;
        }
        /// <summary>
        /// A tag that matches nothing gives null here whether or not the tag is defined, and
        /// FindGameObjectsWithTag gives an empty array; Unity throws a UnityException for an
        /// undefined tag in both.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag)
        {
            foreach (GameObject go in Live()) if (go.tag == tag) return go;
            return null;
        }
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            List<GameObject> found = new List<GameObject>();
            foreach (GameObject go in Live()) if (go.tag == tag) found.Add(go);
            return found.ToArray();
        }
    }

    public class Component : Object
    {
        internal GameObject go;
        public GameObject gameObject { get { return go; } }
        public Transform transform { get { return go.transform; } }
        public override string name { get { return go.name; } set { go.name = value; } }
        public Component GetComponent(Type type) { return go.GetComponent(type); }
        public T GetComponent<T>() where T : Component { return go.GetComponent<T>(); }
        public Rigidbody rigidbody { get { return go.rigidbody; } }
        public Renderer renderer { get { return go.renderer; } }
        public Camera camera { get { return go.camera; } }
        public Collider collider { get { return go.collider; } }
        public GUIText guiText { get { return go.guiText; } }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// A plain field, so setting it runs no callback; in Unity, enabling or disabling a
        /// Behaviour calls OnEnable or OnDisable.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
        public void Invoke(string methodName, float time) { Engine.Invoke(this, methodName, time); }
        public static void print(object message) { Debug.Log(message); }
    }

    public class Transform : Component
    {
        Vector3 lp, ls = new Vector3(1, 1, 1);
        Quaternion lr = Quaternion.identity;
        Transform up;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get { return lp; } set { lp = value; } }
        public Quaternion localRotation { get { return lr; } set { lr = value; } }
        public Vector3 localScale { get { return ls; } set { ls = value; } }
        public Vector3 lossyScale { get { return up == null ? ls : Vector3.Scale(up.lossyScale, ls); } }
        public Vector3 position
        {
            get { return up == null ? lp : up.TransformPoint(lp); }
            set { lp = up == null ? value : up.InverseTransformPoint(value); }
        }
        public Quaternion rotation
        {
            get { return up == null ? lr : up.rotation * lr; }
            set { lr = up == null ? value : Quaternion.Inverse(up.rotation) * value; }
        }
        public Transform root { get { return up == null ? this : up.root; } }

        /// <summary>Keeps the world position, rotation and scale, as Unity does when the parent changes.</summary>
        public Transform parent
        {
            get { return up; }
            set
            {
                Vector3 p = position, s = lossyScale;
                Quaternion r = rotation;
                if (up != null) up.children.Remove(this);
                up = value;
                if (up != null) up.children.Add(this);
                position = p;
                rotation = r;
                Vector3 ps = up == null ? new Vector3(1, 1, 1) : up.lossyScale;
                ls = new Vector3(s.x / ps.x, s.y / ps.y, s.z / ps.z);
            }
        }

        public Vector3 TransformPoint(Vector3 p)
        {
            Vector3 v = lp + lr * Vector3.Scale(ls, p);
            return up == null ? v : up.TransformPoint(v);
        }
        public Vector3 InverseTransformPoint(Vector3 w)
        {
            Vector3 v = Quaternion.Inverse(lr) * ((up == null ? w : up.InverseTransformPoint(w)) - lp);
            return new Vector3(v.x / ls.x, v.y / ls.y, v.z / ls.z);
        }

        public void Translate(Vector3 translation) { position = position + rotation * translation; }
        public int childCount { get { return children.Count; } }
        public int GetChildCount() { return children.Count; }
        public Transform GetChild(int index) { return children[index]; }
        /// <summary>
        /// Searches direct children only, by whole name; Unity's Transform.Find also accepts a '/'
        /// path to deeper descendants.
        /// </summary>
        public Transform FindChild(string name) { return children.Find(c => c.name == name); }

        internal List<GameObject> Subtree()
        {
            List<GameObject> all = new List<GameObject> { gameObject };
            foreach (Transform c in children) all.AddRange(c.Subtree());
            return all;
        }
    }
}
