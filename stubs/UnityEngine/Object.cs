// Stand-in for Unity's Object, GameObject, Component, Behaviour and MonoBehaviour:
// the destroyed-equals-null rule, Instantiate with its copy-and-remap rule, Destroy at the end of the frame,
// components, activation with its messages, Find and tags.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class MissingReferenceException : Exception
    {
        public MissingReferenceException(string message) : base(message) { }
    }

    public class Object
    {
        static int lastInstanceID;

        [NonSerialized] internal int instanceID = --lastInstanceID;
        [NonSerialized] internal bool destroyed;
        [NonSerialized] string objectName = string.Empty;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        public int GetInstanceID() => instanceID;

        internal void CheckAlive()
        {
            if (destroyed)
                throw new MissingReferenceException("The object of type '" + GetType().Name + "' has been destroyed but you are still trying to access it.");
        }

        public static bool operator ==(Object x, Object y)
        {
            bool xNull = (object)x == null || x.destroyed, yNull = (object)y == null || y.destroyed;
            if (xNull || yNull)
                return xNull && yNull;
            return ReferenceEquals(x, y);
        }

        public static bool operator !=(Object x, Object y) => !(x == y);

        public static implicit operator bool(Object o) => (object)o != null && !o.destroyed;

        public override bool Equals(object other) => other is Object o ? this == o : other == null && destroyed;
        public override int GetHashCode() => instanceID;
        public override string ToString() => destroyed ? "null" : name + " (" + GetType().FullName + ")";

        /// <summary>
        /// Only GameObjects and components can be copied here. Unity also clones other objects,
        /// such as sprites, and throws an ArgumentException for null. Here both cases reach
        /// component.go with component null and throw a NullReferenceException.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            if (original is GameObject gameObject)
                return (T)(Object)PlayerLoop.Clone(gameObject);
            Component component = original as Component;
            GameObject copy = PlayerLoop.Clone(component.go);
            return (T)(Object)copy.components[component.go.components.IndexOf(component)];
        }

        public static void Destroy(Object obj)
        {
            if (obj)
                PlayerLoop.destroyQueue.Add(obj);
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal Transform transformComponent;
        internal bool active = true;
        internal bool inScene;
        string tagName = "Untagged";

        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool register)
        {
            this.name = name;
            transformComponent = new Transform();
            transformComponent.go = this;
            components.Add(transformComponent);
            if (register)
                PlayerLoop.Register(this);
        }

        public Transform transform { get { CheckAlive(); return transformComponent; } }

        /// <summary>
        /// Any string is accepted here, and CompareTag and FindGameObjectsWithTag simply compare
        /// it. In Unity, setting an undefined tag throws, and looking one up is an error.
        /// </summary>
        public string tag { get { return tagName; } set { tagName = value; } }

        public bool CompareTag(string tag) => tagName == tag;

        public bool activeSelf => active;

        public bool activeInHierarchy => active && (transformComponent.parentTransform == null || transformComponent.parentTransform.go.activeInHierarchy);

        public void SetActive(bool value)
        {
            CheckAlive();
            if (active == value)
                return;
            bool was = activeInHierarchy;
            active = value;
            if (was != activeInHierarchy)
                PlayerLoop.ActivationChanged(this, !was);
        }

        public T AddComponent<T>() where T : Component
        {
            CheckAlive();
            T component = (T)Activator.CreateInstance(typeof(T), true);
            component.go = this;
            components.Add(component);
            if (component is MonoBehaviour behaviour && PlayerLoop.Live(this))
                PlayerLoop.Wake(behaviour);
            return component;
        }

        public T GetComponent<T>()
        {
            CheckAlive();
            foreach (Component c in components)
                if (c is T t && !c.destroyed)
                    return t;
            return default(T);
        }

        public T GetComponentInChildren<T>()
        {
            CheckAlive();
            foreach (GameObject g in Hierarchy(true))
                foreach (Component c in g.components)
                    if (c is T t && !c.destroyed)
                        return t;
            return default(T);
        }

        public T[] GetComponentsInChildren<T>()
        {
            CheckAlive();
            List<T> found = new List<T>();
            foreach (GameObject g in Hierarchy(true))
                foreach (Component c in g.components)
                    if (c is T t && !c.destroyed)
                        found.Add(t);
            return found.ToArray();
        }

        public T GetComponentInParent<T>()
        {
            CheckAlive();
            for (Transform t = transformComponent; t != null; t = t.parentTransform)
                if (t.go.activeInHierarchy)
                    foreach (Component c in t.go.components)
                        if (c is T found && !c.destroyed)
                            return found;
            return default(T);
        }

        // this object and its descendants, depth first; activeOnly leaves out inactive ones
        internal List<GameObject> Hierarchy(bool activeOnly)
        {
            List<GameObject> list = new List<GameObject>();
            Collect(this, list, activeOnly);
            return list;
        }

        static void Collect(GameObject g, List<GameObject> list, bool activeOnly)
        {
            if (g.destroyed || (activeOnly && !g.activeInHierarchy))
                return;
            list.Add(g);
            foreach (Transform child in g.transformComponent.children)
                Collect(child.go, list, activeOnly);
        }

        /// <summary>
        /// Only an exact name matches here, and the first match in PlayerLoop.objects order wins.
        /// Unity's Find also accepts a path such as "Parent/Child", which finds nothing in this
        /// stub.
        /// </summary>
        public static GameObject Find(string name)
        {
            foreach (GameObject g in PlayerLoop.objects)
                if (!g.destroyed && g.name == name && g.activeInHierarchy)
                    return g;
            return null;
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            List<GameObject> found = new List<GameObject>();
            foreach (GameObject g in PlayerLoop.objects)
                if (!g.destroyed && g.tagName == tag && g.activeInHierarchy)
                    found.Add(g);
            return found.ToArray();
        }
    }

    public class Component : Object
    {
        [NonSerialized] internal GameObject go;

        public GameObject gameObject { get { CheckAlive(); return go; } }
        public Transform transform => gameObject.transform;
        public override string name { get { return go.name; } set { go.name = value; } }

        public bool CompareTag(string tag) => gameObject.CompareTag(tag);
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
        public T[] GetComponentsInChildren<T>() => gameObject.GetComponentsInChildren<T>();
        public T GetComponentInParent<T>() => gameObject.GetComponentInParent<T>();
    }

    public class Behaviour : Component
    {
        bool enabledState = true;

        public bool enabled
        {
            get { return enabledState; }
            set
            {
                if (enabledState == value)
                    return;
                enabledState = value;
                if (this is MonoBehaviour behaviour && behaviour.awoken && PlayerLoop.Live(go) && go.activeInHierarchy)
                    PlayerLoop.Send(behaviour, value ? "OnEnable" : "OnDisable");
            }
        }
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal double resumeTime;
        internal int lastFrame;
    }

    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal bool awoken;
        [NonSerialized] internal bool started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!go.activeInHierarchy)
            {
                PlayerLoop.Log("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
                return null;
            }
            Coroutine coroutine = new Coroutine { owner = this, routine = routine };
            if (PlayerLoop.Step(coroutine))
                PlayerLoop.coroutines.Add(coroutine);
            return coroutine;
        }

        public static void print(object message)
        {
            PlayerLoop.Log(message == null ? "Null" : message.ToString());
        }
    }
}
