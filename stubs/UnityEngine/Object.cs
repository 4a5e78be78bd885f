// A plain stand-in for the Unity engine, written from what the game's scripts call: the scene's
// objects, their components and the scripts' base class. It is not Unity and renders nothing.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        /// <summary>The object is gone at the end of this frame.</summary>
        public static void Destroy(Object obj) => Engine.doomed.Add(obj);

        /// <summary>False for null and for an object that has been destroyed.</summary>
        public static implicit operator bool(Object obj) => obj != null && !obj.destroyed;

        public override string ToString() => name;
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            all.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this, name = this.name };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        public void SetActive(bool value) => activeSelf = value;

        public static GameObject Find(string name) => all.Find(obj => obj.name == name);

        public static GameObject FindGameObjectWithTag(string tag) => all.Find(obj => obj.tag == tag);
    }

    public class Component : Object
    {
        public bool enabled = true;
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        public Vector3 position;
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        /// <summary>Runs the routine to its first yield now, and on from there in later frames.</summary>
        public void StartCoroutine(IEnumerator routine) => Engine.Resume(this, routine);
    }
}
