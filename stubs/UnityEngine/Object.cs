// Stand-in for UnityEngine's object model: Object, GameObject, Component, Behaviour, Transform and
// RectTransform, with only the members the scripts call. The scene itself lives in Host.cs.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }
        internal bool destroyed, dying;

        // A destroyed object compares equal to null, as in Unity.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = ReferenceEquals(a, null) || a.destroyed, bNull = ReferenceEquals(b, null) || b.destroyed;
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => other is Object o ? this == o : other == null && destroyed;
        public override int GetHashCode() => System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);

        internal Object ShallowCopy() => (Object)MemberwiseClone();

        public static void Destroy(Object obj) => Host.Destroy(obj);
        public static void DontDestroyOnLoad(Object target) => Host.KeepOnLoad(target);
        public static T Instantiate<T>(T original) where T : Object => Host.Instantiate(original);
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public RectTransform transform { get; }
        internal readonly List<Component> components = new List<Component>();
        internal bool prefab;

        /// <summary>
        /// The default name here is GameObject, while Unity names a new object New Game Object.
        /// </summary>
        public GameObject(string name = "GameObject")
        {
            this.name = name;
            // Every object gets a RectTransform here, where Unity gives a plain GameObject a
            // Transform.
            transform = new RectTransform();
            transform.owner = this;
            components.Add(transform);
            Host.Register(this);
        }

        public GameObject gameObject => this;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public T GetComponent<T>()
        {
            foreach (var c in components)
                if (c is T t && !c.destroyed) return t;
            return default;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T();
            c.owner = this;
            components.Add(c);
            Host.Added(c);
            return c;
        }

        public void SetActive(bool value)
        {
            if (activeSelf == value) return;
            bool was = activeInHierarchy;
            activeSelf = value;
            if (was != activeInHierarchy) Host.ActiveChanged(this, !was);
        }

        public static GameObject Find(string name) => Host.Find(o => o.name == name);
        /// <summary>
        /// A tag that is not defined just finds nothing and gives null here, unlike Unity, which
        /// throws.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) => Host.Find(o => o.tag == tag);
    }

    public class Component : Object
    {
        internal GameObject owner;
        public override string name { get => owner.name; set => owner.name = value; }
        public GameObject gameObject => owner;
        public Transform transform => owner.transform;
        public string tag => owner.tag;
        public T GetComponent<T>() => owner.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;

        public bool enabled
        {
            get => isEnabled;
            set
            {
                if (isEnabled == value) return;
                isEnabled = value;
                if (this is MonoBehaviour m && owner.activeInHierarchy) Host.EnabledChanged(m, value);
            }
        }
    }

    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        public Transform parent { get => parentTransform; set => SetParent(value, true); }
        public int childCount => children.Count;

        /// <summary>
        /// worldPositionStays is ignored, since this Transform keeps no position to preserve.
        /// </summary>
        public void SetParent(Transform newParent, bool worldPositionStays = true)
        {
            parentTransform?.children.Remove(this);
            parentTransform = newParent;
            newParent?.children.Add(this);
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
        public Vector2 anchoredPosition;
    }
}
