// Stand-in for the Unity engine (not the engine itself): UnityEngine.Object, GameObject and the
// component base classes, with the engine's rules for destroyed objects and the lifecycle calls.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        internal bool Destroyed;

        public virtual string name { get; set; }

        public static implicit operator bool(Object o) => !ReferenceEquals(o, null) && !o.Destroyed;

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = !a, bNull = !b;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        public override bool Equals(object other) => other is Object o ? this == o : other == null && !this;

        public override int GetHashCode() => base.GetHashCode();

        /// <summary>
        /// Only a GameObject is destroyed in this stub, and passing a component does nothing; Unity
        /// removes that component from its object.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject go)
            {
                EngineHost.Destroy(go);
            }
        }

        /// <summary>
        /// Takes only a GameObject here, so a component throws InvalidCastException; Unity accepts
        /// a component and keeps its whole object.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
            ((GameObject)target).KeptOnLoad = true;
        }

        /// <summary>
        /// Only a GameObject original works here; Unity also clones from a component and returns
        /// the copy's matching component.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return (T)(Object)EngineHost.Copy((GameObject)(Object)original, position, rotation);
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> Components = new List<Component>();
        internal bool KeptOnLoad;
        internal bool Active = true;

        public string tag = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            Components.Add(transform);
            EngineHost.Objects.Add(this);
        }

        public Transform transform { get; internal set; }
        public GameObject gameObject => this;
        public bool activeSelf => Active;
        public bool activeInHierarchy => !Destroyed && Active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (Destroyed || Active == value)
            {
                return;
            }
            Active = value;
            EngineHost.Sync(this);
        }

        public T GetComponent<T>() where T : Component
        {
            foreach (Component c in Components)
            {
                if (c is T found)
                {
                    return found;
                }
            }
            return null;
        }

        public T GetComponentInChildren<T>() where T : Component
        {
            T found = GetComponent<T>();
            for (int i = 0; found == null && i < transform.childCount; i++)
            {
                if (transform.GetChild(i).gameObject.activeInHierarchy)
                {
                    found = transform.GetChild(i).gameObject.GetComponentInChildren<T>();
                }
            }
            return found;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            if (typeof(T).Namespace == "UnityEngine.UI" && !(transform is RectTransform))
            {
                transform.BecomeRect();
            }
            T component = new T { gameObject = this };
            Components.Add(component);
            EngineHost.Sync(this);
            return component;
        }

        public void SendMessage(string methodName, object value)
        {
            if (!activeInHierarchy)
            {
                return;
            }
            foreach (Component c in Components.ToArray())
            {
                if (c is MonoBehaviour && !c.Destroyed)
                {
                    EngineHost.Call(c, methodName, value);
                }
            }
        }

        public static GameObject Find(string name)
        {
            return EngineHost.Objects.Find(o => o.activeInHierarchy && o.name == name);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public override string name
        {
            get => gameObject.name;
            set => gameObject.name = value;
        }

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

        internal Component CopyTo(GameObject owner)
        {
            Component copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            if (copy is MonoBehaviour behaviour)
            {
                behaviour.Awoken = behaviour.Live = behaviour.Started = false;
            }
            return copy;
        }
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;

        public bool enabled
        {
            get => isEnabled;
            set
            {
                isEnabled = value;
                EngineHost.Sync(gameObject);
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool Awoken, Live, Started;

        public void Invoke(string methodName, float time)
        {
            EngineHost.Invokes.Add(new EngineHost.Pending { Owner = this, Method = methodName, At = EngineHost.Elapsed + time });
        }

        public void StartCoroutine(System.Collections.IEnumerator routine)
        {
            EngineHost.Step(new EngineHost.Routine { Owner = this, Body = routine });
        }
    }
}
