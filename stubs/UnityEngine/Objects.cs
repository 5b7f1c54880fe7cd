// Stands in for Unity (UnityEngine): the objects and components that the game's scripts and its start use. Not Unity's code.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            // Unlike Unity, children are not copied, rotation is ignored, Awake waits for the next
            // frame instead of running inside Instantiate, and each component is a shallow copy
            // sharing reference fields with the original.
            var copy = new GameObject(original.name + "(Clone)") { tag = original.tag };
            copy.transform.localScale = original.transform.localScale;
            copy.transform.position = position;
            foreach (var component in original.components.Skip(1))
                copy.Attach(component.Copy());
            return copy;
        }

        /// <summary>
        /// Only this object leaves the scene here. Its children stay findable and keep running,
        /// whereas Unity destroys them along with it.
        /// </summary>
        public static void Destroy(GameObject obj) { Engine.destroyed.Add(obj); }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public string name;
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            Attach(new Transform());
            Engine.objects.Add(this);
        }

        public Transform transform => (Transform)components[0];
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public void SetActive(bool value) { activeSelf = value; }
        public bool CompareTag(string value) => tag == value;
        public T AddComponent<T>() where T : Component, new() => (T)Attach(new T());
        public T GetComponent<T>() where T : class => components.OfType<T>().FirstOrDefault();

        internal Component Attach(Component component)
        {
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        /// <summary>
        /// A method that no script has is skipped silently here, whereas Unity logs a "has no
        /// receiver" error.
        /// </summary>
        public void SendMessage(string methodName)
        {
            foreach (var script in components.OfType<MonoBehaviour>())
                script.Call(methodName);
        }

        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.activeInHierarchy && o.name == name);

        public static GameObject[] FindGameObjectsWithTag(string tag) =>
            Engine.objects.Where(o => o.activeInHierarchy && o.CompareTag(tag)).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string name => gameObject.name;
        public bool CompareTag(string tag) => gameObject.CompareTag(tag);
        public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();
        internal Component Copy() => (Component)MemberwiseClone();
    }

    public class Transform : Component
    {
        Vector3 localPosition;
        readonly List<Transform> children = new List<Transform>();
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Transform parent { get; private set; }
        public int childCount => children.Count;

        public Vector3 position
        {
            // Parent scale and rotation are ignored here, unlike in Unity.
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        public Transform GetChild(int index) => children[index];
        public void Translate(Vector3 translation) { position += translation; }

        public void SetParent(Transform newParent)
        {
            var world = position;
            parent = newParent;
            // A null parent throws here, whereas Unity unparents. The old parent also keeps this
            // transform in its child list.
            newParent.children.Add(this);
            position = world;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        const BindingFlags Methods = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        internal bool awoken, started;

        internal void Call(string methodName, params object[] arguments)
        {
            var method = GetType().GetMethod(methodName, Methods);
            method?.Invoke(this, method.GetParameters().Length == 0 ? null : arguments);
        }

        public void StartCoroutine(string methodName, object value)
        {
            Engine.StartCoroutine((IEnumerator)GetType().GetMethod(methodName, Methods).Invoke(this, new[] { value }));
        }
    }

    public class Collider2D : Behaviour { }
    public class BoxCollider2D : Collider2D { }

    public class Renderer : Behaviour
    {
        public int sortingOrder;
        public Material material = new Material();
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = new Color(1, 1, 1);
    }

    public class Material
    {
        public readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        public void SetFloat(string name, float value) { floats[name] = value; }
    }

    public class Camera : Behaviour
    {
        public static Camera main => GameObject.FindGameObjectsWithTag("MainCamera").Select(o => o.GetComponent<Camera>()).FirstOrDefault();
    }

    public class Animator : Behaviour
    {
        public string state;
        public void Play(string stateName) { state = stateName; }
    }

    public class Sprite : Object
    {
        public string name;
    }

    public class AudioClip : Object { }
}
