// Stand-in for the Unity engine: objects, components and transforms of the scene that Host runs.
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        // False for null and for what has been destroyed.
        public static implicit operator bool(Object o) => o is not null && !o.destroyed;

        // Takes effect at the end of the frame, or of the first frame t seconds on.
        public static void Destroy(Object obj, float t = 0) => Host.pending.Add((obj, Time.time + t));

        // Copies the object with its components and their public fields into the scene.
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copy = new GameObject(original.name + "(Clone)") { tag = original.tag, layer = original.layer };
            foreach (var c in original.components)
            {
                var to = c is Transform ? copy.transform : copy.AddComponent(c.GetType());
                foreach (var f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                    f.SetValue(to, f.GetValue(c));
            }
            copy.transform.position = position;
            return copy;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public int layer;
        public readonly Transform transform;
        internal readonly List<Component> components = new();

        // Joins the current scene; Host.Prefab makes one that stays out of it.
        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Host.objects.Add(this);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public bool CompareTag(string tag) => gameObject.tag == tag;

        public void SendMessage(string methodName, object value)
        {
            if (!Host.Send(gameObject, methodName, value))
                throw new MissingMethodException($"SendMessage {methodName} has no receiver!");
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool awake, started;

        public void StartCoroutine(IEnumerator routine) => Host.Resume(this, routine);
    }

    public class Transform : Component
    {
        public Vector3 localPosition, localScale = new Vector3(1, 1, 1);
        private Transform _parent;
        private readonly List<Transform> children = new();

        public Transform parent { get => _parent; set { _parent = value; value.children.Add(this); } }

        // A child's offset from its parent is scaled by the parent's localScale.
        public Vector3 position
        {
            get
            {
                if (parent == null) return localPosition;
                Vector3 p = parent.position, s = parent.localScale;
                return new Vector3(p.x + localPosition.x * s.x, p.y + localPosition.y * s.y, p.z + localPosition.z);
            }
            set
            {
                if (parent == null) { localPosition = value; return; }
                Vector3 d = value - parent.position, s = parent.localScale;
                localPosition = new Vector3(d.x / s.x, d.y / s.y, d.z);
            }
        }

        public Transform Find(string n) => children.FirstOrDefault(c => c.gameObject.name == n);
        public void Translate(Vector3 translation) => position += translation;
    }
}
