// Stand-in for the Unity engine (not Unity's code): the scene and the frame that the host runs.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class Engine
    {
        internal class Call
        {
            public MonoBehaviour target;
            public string method;
            public float due;
            public float rate;
        }

        internal static readonly List<GameObject> scene = new();
        internal static readonly List<GameObject> destroying = new();
        internal static readonly List<Call> invokes = new();
        internal static float clock;
        static float physics;
        static List<(Collider2D, Collider2D)> touching = new();
        static readonly Dictionary<(System.Type, string), MethodInfo> methods = new();

        // takes a scene object out of the scene, to be instantiated as a prefab
        public static GameObject Prefab(GameObject obj)
        {
            scene.Remove(obj);
            return obj;
        }

        internal static IEnumerable<GameObject> Active() => scene.Where(g => g.activeInHierarchy);

        static List<MonoBehaviour> Behaviours() => Active().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();

        // one frame, with the keys pressed and the buttons clicked in it
        public static void Frame(IEnumerable<KeyCode> keys, IEnumerable<Button> clicks)
        {
            Input.down = keys.ToHashSet();
            clock += Time.deltaTime;
            foreach (var behaviour in Behaviours().Where(b => !b.started))
            {
                behaviour.started = true;
                Send(behaviour, "Start");
            }
            for (physics += Time.deltaTime; physics >= Time.fixedDeltaTime; physics -= Time.fixedDeltaTime)
                foreach (var behaviour in Behaviours().Where(b => b.started)) Send(behaviour, "FixedUpdate");
            // Bodies move once per frame by velocity times deltaTime and have no gravity, whereas
            // Unity moves them in fixed physics steps and applies gravity by default.
            foreach (var body in Active().SelectMany(g => g.components.OfType<Rigidbody2D>()).ToList())
            {
                var at = body.transform.position;
                body.transform.position = new Vector3(at.x + body.velocity.x * Time.deltaTime, at.y + body.velocity.y * Time.deltaTime);
            }
            Triggers();
            foreach (var button in clicks) button.onClick.Invoke();
            foreach (var behaviour in Behaviours().Where(b => b.started)) Send(behaviour, "Update");
            foreach (var call in invokes.Where(c => c.due <= clock).OrderBy(c => c.due).ToList())
            {
                if (!invokes.Contains(call)) continue;
                if (call.rate > 0) call.due += call.rate; else invokes.Remove(call);
                Send(call.target, call.method);
            }
            foreach (var obj in destroying.ToList()) Remove(obj);
            destroying.Clear();
            if (SceneManager.loading != null)
            {
                foreach (var obj in scene) obj.destroyed = true;
                scene.Clear();
                invokes.Clear();
                touching.Clear();
                var build = SceneManager.scenes[SceneManager.loading];
                SceneManager.loading = null;
                build();
            }
        }

        static void Remove(GameObject obj)
        {
            obj.destroyed = true;
            scene.Remove(obj);
            invokes.RemoveAll(c => c.target.gameObject == obj);
            foreach (var child in scene.Where(g => g.transform.parent == obj.transform).ToList()) Remove(child);
        }

        /// <summary>
        /// Enter and exit messages go to every overlapping pair of active colliders, while Unity
        /// sends trigger messages only when one collider is a trigger and one of the objects has a
        /// Rigidbody2D.
        /// </summary>
        static void Triggers()
        {
            var colliders = Active().SelectMany(g => g.components.OfType<Collider2D>()).ToList();
            var now = new List<(Collider2D, Collider2D)>();
            for (var i = 0; i < colliders.Count; i++)
                for (var j = i + 1; j < colliders.Count; j++)
                    if (Overlap(colliders[i], colliders[j])) now.Add((colliders[i], colliders[j]));
            foreach (var (a, b) in touching.Except(now)) Tell(a, b, "OnTriggerExit2D");
            foreach (var (a, b) in now.Except(touching)) Tell(a, b, "OnTriggerEnter2D");
            touching = now;
        }

        static void Tell(Collider2D a, Collider2D b, string message)
        {
            foreach (var behaviour in a.gameObject.components.OfType<MonoBehaviour>()) Send(behaviour, message, b);
            foreach (var behaviour in b.gameObject.components.OfType<MonoBehaviour>()) Send(behaviour, message, a);
        }

        /// <summary>
        /// Boxes are compared unrotated and centred on their objects, whereas Unity also applies
        /// rotation and the collider's offset.
        /// </summary>
        internal static bool Overlap(Collider2D a, Collider2D b)
        {
            Vector3 p = a.transform.position, q = b.transform.position;
            Vector2 s = ((BoxCollider2D)a).size, t = ((BoxCollider2D)b).size;
            return System.Math.Abs(p.x - q.x) < (s.x + t.x) / 2 && System.Math.Abs(p.y - q.y) < (s.y + t.y) / 2;
        }

        // calls a behaviour's message, private or public, by name, while its object is active
        static void Send(MonoBehaviour behaviour, string name, params object[] args)
        {
            if (!behaviour || !behaviour.gameObject.activeInHierarchy) return;
            var key = (behaviour.GetType(), name);
            if (!methods.TryGetValue(key, out var method))
                methods[key] = method = key.Item1.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, args, null);
        }
    }
}
