// Stand-in for the engine's object model: Object, GameObject, Component, Behaviour, MonoBehaviour
// and Transform, with only the members the scripts call. Objects live in the stand-in's scene
// list (Engine); activation, destruction and coroutines go through the player loop in Engine.cs.
// A Transform's world position is its parent's plus its local one; parents don't turn or scale
// their children.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using N = System.Numerics;

namespace UnityEngine
{
    public class Object
    {
        string objectName;

        public virtual string name { get => objectName; set => objectName = value; }

        public override string ToString() => name;

        /// <summary>
        /// The stub only clones GameObjects: any other Object fails the cast, whereas Unity's
        /// Instantiate also copies a component and its object.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object => (T)(Object)Clone((GameObject)(Object)original, null);

        static GameObject Clone(GameObject source, Transform parent)
        {
            var copy = new GameObject(parent == null ? source.name + "(Clone)" : source.name) { tag = source.tag, active = source.active };
            copy.transform.parent = parent;
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localScale = source.transform.localScale;
            foreach (var c in source.components.Skip(1)) copy.components.Add(c.CloneFor(copy));
            foreach (var child in source.transform.children) Clone(child.gameObject, copy.transform);
            if (parent == null && copy.activeInHierarchy && !Engine.Loading) Engine.Activate(copy);
            return copy;
        }

        /// <summary>Destroys at once: OnDisable runs, and the object is never found again.</summary>
        public static void Destroy(Object obj)
        {
            var go = (GameObject)obj;
            if (go.destroyed) return;
            if (go.activeInHierarchy) Engine.Deactivate(go);
            go.transform.parent = null;
            Forget(go);
        }

        static void Forget(GameObject go)
        {
            go.destroyed = true;
            Engine.Objects.Remove(go);
            foreach (var child in go.transform.children) Forget(child.gameObject);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            var go = (GameObject)target;
            if (!go.destroyed) go.keep = true;
        }

        public static T FindObjectOfType<T>() where T : Object =>
            Engine.Objects.Where(o => !o.destroyed && o.activeInHierarchy).SelectMany(o => o.components).OfType<T>().FirstOrDefault();
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true, keep, destroyed, asset;
        public string tag = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Engine.Objects.Add(this);
        }

        /// <summary>An asset for Instantiate, outside every scene (the stand-in's own).</summary>
        public static GameObject Prefab(string name)
        {
            var go = new GameObject(name) { asset = true };
            Engine.Objects.Remove(go);
            return go;
        }

        public Transform transform { get; }
        public GameObject gameObject => this;
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (active == value) return;
            bool was = activeInHierarchy;
            active = value;
            if (asset || destroyed || Engine.Loading) return;
            if (!was && activeInHierarchy) Engine.Activate(this);
            else if (was && !activeInHierarchy) Engine.Deactivate(this);
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            if (c is Behaviour b && !asset && !Engine.Loading && activeInHierarchy) Engine.Awaken(b);
            return c;
        }

        /// <summary>
        /// The stub matches whole names only, whereas Unity's Find also takes a path such as a/b.
        /// </summary>
        public static GameObject Find(string name) =>
            Engine.Objects.FirstOrDefault(o => !o.destroyed && o.activeInHierarchy && o.name == name);

        /// <summary>
        /// A tag that is not defined gives an empty array in this stub, whereas Unity throws for an
        /// undefined tag.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) =>
            Engine.Objects.Where(o => !o.destroyed && o.activeInHierarchy && o.tag == tag).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();

        internal Component CloneFor(GameObject owner)
        {
            var c = (Component)MemberwiseClone();
            c.gameObject = owner;
            if (c is Behaviour b) b.awoken = b.started = false;
            return c;
        }
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;
        internal bool awoken, started;

        public bool enabled
        {
            get => isEnabled;
            set
            {
                if (isEnabled == value) return;
                isEnabled = value;
                if (awoken && !gameObject.destroyed && gameObject.activeInHierarchy) Engine.Send(this, value ? "OnEnable" : "OnDisable");
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine) => Engine.Start(this, routine, null);

        /// <summary>Finds the coroutine method by its name; StopCoroutine with that name stops it.</summary>
        public Coroutine StartCoroutine(string methodName) =>
            Engine.Start(this, (IEnumerator)Engine.Method(GetType(), methodName).Invoke(this, null), methodName);

        public void StopCoroutine(string methodName) => Engine.Stop(this, methodName);
    }

    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        /// <summary>The turn that localToWorldMatrix applies; the stand-in's physics writes it.</summary>
        public N.Quaternion rotation = N.Quaternion.Identity;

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

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        public Transform GetChild(int index) => children[index];

        public Matrix4x4 localToWorldMatrix => new Matrix4x4(
            N.Matrix4x4.CreateScale(localScale.x, localScale.y, localScale.z)
            * N.Matrix4x4.CreateFromQuaternion(rotation)
            * N.Matrix4x4.CreateTranslation(position.x, position.y, position.z));
    }
}
