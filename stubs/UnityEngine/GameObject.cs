// Stands in for the Unity engine: GameObject.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool selfActive = true, inScene, keep;
        readonly Transform tr;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            tr = new Transform();
            tr.go = this;
            this.components.Add(tr);
            inScene = Engine.building == 0;
            if (inScene) Engine.roots.Add(this);
            foreach (Type t in components) AddComponent(t);
        }

        public Transform transform { get { return tr; } }
        public GameObject gameObject { get { return this; } }
        /// <summary>
        /// Any int is kept as the layer here, while Unity accepts only 0 to 31 and reports an error
        /// for any other value.
        /// </summary>
        public int layer { get; set; }
        public string tag { get; set; } = "Untagged";
        /// <summary>
        /// This is a plain string comparison, whereas Unity reports an error when the tag is not
        /// defined.
        /// </summary>
        public bool CompareTag(string t) { return tag == t; }

        public bool activeSelf { get { return selfActive; } }
        public bool activeInHierarchy { get { return selfActive && (tr.parentT == null || tr.parentT.go.activeInHierarchy); } }
        public bool active { get { return activeInHierarchy; } set { SetActive(value); } }
        public void SetActive(bool value)
        {
            if (destroyed || selfActive == value) return;
            selfActive = value;
            Engine.Refresh(this);
        }
        public void SetActiveRecursively(bool state)
        {
            foreach (Transform t in tr.ToArray()) t.go.SetActiveRecursively(state);
            SetActive(state);
        }

        public Component AddComponent(Type type)
        {
            if (type == typeof(Transform)) return tr;
            Component c = (Component)Activator.CreateInstance(type, true);
            c.go = this;
            components.Add(c);
            if (c is MonoBehaviour) Engine.Refresh((MonoBehaviour)c);
            return c;
        }
        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component GetComponent(Type type)
        {
            foreach (Component c in components) if (type.IsInstanceOfType(c) && !c.destroyed) return c;
            return null;
        }
        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
        public Component GetComponent(string type) { Type t = Scenes.FindType(type); return t == null ? null : GetComponent(t); }
        public Component[] GetComponents(Type type) { return Collect<Component>(type, false, false, true); }
        public T[] GetComponents<T>() { return Collect<T>(typeof(T), false, false, true); }
        public Component GetComponentInChildren(Type type) { return First<Component>(GetComponentsInChildren(type)); }
        public T GetComponentInChildren<T>() { return First(GetComponentsInChildren<T>()); }
        public T GetComponentInChildren<T>(bool includeInactive) { return First(GetComponentsInChildren<T>(includeInactive)); }
        public Component[] GetComponentsInChildren(Type type) { return Collect<Component>(type, true, false, false); }
        public Component[] GetComponentsInChildren(Type type, bool includeInactive) { return Collect<Component>(type, true, false, includeInactive); }
        public T[] GetComponentsInChildren<T>() { return Collect<T>(typeof(T), true, false, false); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return Collect<T>(typeof(T), true, false, includeInactive); }
        public Component GetComponentInParent(Type type) { return First(Collect<Component>(type, false, true, false)); }
        public T GetComponentInParent<T>() { return First(Collect<T>(typeof(T), false, true, false)); }
        public T[] GetComponentsInParent<T>() { return Collect<T>(typeof(T), false, true, false); }
        public T[] GetComponentsInParent<T>(bool includeInactive) { return Collect<T>(typeof(T), false, true, includeInactive); }

        static T First<T>(T[] all) { return all.Length > 0 ? all[0] : default(T); }
        T[] Collect<T>(Type type, bool down, bool up, bool includeInactive)
        {
            List<T> found = new List<T>();
            if (up)
                for (Transform t = tr; t != null; t = t.parentT) Add(t.go, type, includeInactive, found);
            else Walk(this, type, down, includeInactive, found);
            return found.ToArray();
        }
        static void Walk<T>(GameObject g, Type type, bool down, bool includeInactive, List<T> found)
        {
            Add(g, type, includeInactive, found);
            if (down) foreach (Transform c in g.tr.children) Walk(c.go, type, true, includeInactive, found);
        }
        static void Add<T>(GameObject g, Type type, bool includeInactive, List<T> found)
        {
            if (!includeInactive && !g.activeInHierarchy) return;
            foreach (Component c in g.components) if (type.IsInstanceOfType(c) && !c.destroyed) found.Add((T)(object)c);
        }

        public void SendMessage(string methodName) { Engine.Send(this, methodName, false, null, SendMessageOptions.RequireReceiver, 0); }
        public void SendMessage(string methodName, object value) { Engine.Send(this, methodName, true, value, SendMessageOptions.RequireReceiver, 0); }
        public void SendMessage(string methodName, object value, SendMessageOptions options) { Engine.Send(this, methodName, true, value, options, 0); }
        public void SendMessage(string methodName, SendMessageOptions options) { Engine.Send(this, methodName, false, null, options, 0); }
        public void SendMessageUpwards(string methodName) { Engine.Send(this, methodName, false, null, SendMessageOptions.RequireReceiver, -1); }
        public void SendMessageUpwards(string methodName, object value) { Engine.Send(this, methodName, true, value, SendMessageOptions.RequireReceiver, -1); }
        public void SendMessageUpwards(string methodName, object value, SendMessageOptions options) { Engine.Send(this, methodName, true, value, options, -1); }
        public void SendMessageUpwards(string methodName, SendMessageOptions options) { Engine.Send(this, methodName, false, null, options, -1); }
        public void BroadcastMessage(string methodName) { Engine.Send(this, methodName, false, null, SendMessageOptions.RequireReceiver, 1); }
        public void BroadcastMessage(string methodName, object value) { Engine.Send(this, methodName, true, value, SendMessageOptions.RequireReceiver, 1); }
        public void BroadcastMessage(string methodName, object value, SendMessageOptions options) { Engine.Send(this, methodName, true, value, options, 1); }
        public void BroadcastMessage(string methodName, SendMessageOptions options) { Engine.Send(this, methodName, false, null, options, 1); }

        public Animation animation { get { return GetComponent<Animation>(); } }
        public AudioSource audio { get { return GetComponent<AudioSource>(); } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public Collider collider { get { return GetComponent<Collider>(); } }
        public Camera camera { get { return GetComponent<Camera>(); } }
        public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }

        // active objects of the scene only; "/a/b" is a path from a root object, "a/b" from any object named a
        public static GameObject Find(string name)
        {
            if (name == null) return null;
            bool fromRoot = name.StartsWith("/");
            string path = name.TrimStart('/');
            int cut = path.IndexOf('/');
            string first = cut < 0 ? path : path.Substring(0, cut);
            foreach (GameObject root in Engine.roots.ToArray())
            {
                GameObject g = FindActive(root, first, cut < 0 ? null : path.Substring(cut + 1), fromRoot);
                if (g != null) return g;
            }
            return null;
        }
        static GameObject FindActive(GameObject g, string name, string rest, bool rootOnly)
        {
            if (!g.selfActive || g.destroyed) return null;
            if (g.name == name)
            {
                Transform t = rest == null ? g.tr : g.tr.Find(rest);
                if (t != null && t.go.activeInHierarchy) return t.go;
            }
            if (rootOnly) return null;
            foreach (Transform c in g.tr.children)
            {
                GameObject f = FindActive(c.go, name, rest, false);
                if (f != null) return f;
            }
            return null;
        }
        public static GameObject FindWithTag(string tag)
        {
            GameObject[] all = FindGameObjectsWithTag(tag);
            return all.Length > 0 ? all[0] : null;
        }
        public static GameObject FindGameObjectWithTag(string tag) { return FindWithTag(tag); }
        /// <summary>
        /// Any tag is accepted here, and a tag that no active object carries gives an empty array,
        /// or null from FindWithTag. Unity throws for a tag that is not defined.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            List<GameObject> found = new List<GameObject>();
            foreach (GameObject root in Engine.roots.ToArray())
                foreach (Transform t in root.GetComponentsInChildren<Transform>())
                    if (t.go.tag == tag) found.Add(t.go);
            return found.ToArray();
        }
    }
}
