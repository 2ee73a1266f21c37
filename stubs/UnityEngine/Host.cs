// Stand-in for the Unity engine: the host's side, which Unity itself would play. It holds the
// current scene, builds scenes from registered code and runs the frame loop.
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        public static readonly List<GameObject> objects = new();
        public static readonly Dictionary<string, Action> scenes = new();
        internal static string active, next;
        internal static bool quit;
        internal static readonly List<(Object obj, float at)> pending = new();
        private static readonly List<(MonoBehaviour owner, IEnumerator routine, float at)> routines = new();
        private static HashSet<(Collider2D, Collider2D)> touching = new();
        private static int frames;

        // An object out of the scene, as a prefab asset is: never updated, only copied.
        public static GameObject Prefab(string name)
        {
            var prefab = new GameObject(name);
            objects.Remove(prefab);
            return prefab;
        }

        // Clears the current scene at once and builds the named one.
        public static void Load(string name)
        {
            objects.ToList().ForEach(Kill);
            pending.Clear();
            routines.Clear();
            touching.Clear();
            active = name;
            next = null;
            scenes[name]();
        }

        // Runs frames for the given game time; true when Application.Quit ended the run.
        public static bool Run(float seconds)
        {
            quit = false;
            for (int n = (int)MathF.Round(seconds / Time.deltaTime); n > 0 && !quit; n--) Frame();
            return quit;
        }

        private static void Frame()
        {
            var behaviours = All<MonoBehaviour>();
            foreach (var b in behaviours.Where(b => !b.awake)) { b.awake = true; Call(b, "Awake"); }
            foreach (var b in behaviours.Where(b => !b.started)) { b.started = true; Call(b, "Start"); }
            behaviours.ForEach(b => Call(b, "FixedUpdate"));
            Step();
            behaviours.ForEach(b => Call(b, "Update"));
            foreach (var r in routines.Where(r => Due(r.at)).ToList())
            {
                routines.Remove(r);
                if (r.owner) Resume(r.owner, r.routine);
            }
            behaviours.ForEach(b => Call(b, "LateUpdate"));
            Input.pressed.Clear();
            foreach (var p in pending.Where(p => Due(p.at)).ToList())
            {
                pending.Remove(p);
                Kill(p.obj);
            }
            Time.time = ++frames * Time.deltaTime;
            if (next != null) Load(next);
        }

        // Moves the bodies, then compares every pair of colliders and sends the contact messages.
        private static void Step()
        {
            foreach (var rb in All<Rigidbody2D>())
            {
                rb.transform.position = rb.target ?? (Vector2)rb.transform.position + rb.velocity * Time.deltaTime;
                rb.target = null;
            }
            var colliders = All<Collider2D>();
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    var pair = (colliders[i], colliders[j]);
                    if (!colliders[i].Overlaps(colliders[j])) continue;
                    now.Add(pair);
                    bool trigger = colliders[i].isTrigger || colliders[j].isTrigger;
                    if (!touching.Contains(pair)) Contact(pair, trigger ? "OnTriggerEnter2D" : "OnCollisionEnter2D");
                    else if (trigger) Contact(pair, "OnTriggerStay2D");
                }
            foreach (var (a, b) in touching.Where(p => !now.Contains(p)))
                if (a && b && (a.isTrigger || b.isTrigger)) Contact((a, b), "OnTriggerExit2D");
            touching = now;
        }

        private static void Contact((Collider2D a, Collider2D b) pair, string message)
        {
            bool collision = message == "OnCollisionEnter2D";
            Send(pair.a.gameObject, message, collision ? new Collision2D { collider = pair.b } : pair.b);
            Send(pair.b.gameObject, message, collision ? new Collision2D { collider = pair.a } : pair.a);
        }

        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext())
                routines.Add((owner, routine, Time.time + (routine.Current is WaitForSeconds w ? w.seconds : Time.deltaTime)));
        }

        // Half a step of slack, so that sums of steps meet the times they were meant to.
        private static bool Due(float at) => at <= Time.time + Time.deltaTime / 2;

        private static void Kill(Object o)
        {
            o.destroyed = true;
            if (o is GameObject g)
            {
                objects.Remove(g);
                g.components.ForEach(c => c.destroyed = true);
            }
        }

        public static List<T> All<T>() => objects.SelectMany(g => g.components).OfType<T>().ToList();

        // Calls the message method of that name, private ones too, on each script of the object.
        internal static bool Send(GameObject g, string message, object arg) =>
            g.components.OfType<MonoBehaviour>().ToList().Aggregate(false, (any, b) => Call(b, message, arg) | any);

        private static bool Call(MonoBehaviour b, string message, object arg = null)
        {
            var m = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            m?.Invoke(b, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { arg }, null);
            return m != null;
        }
    }
}
