// Stand-in of the Unity engine: the host's part, the scene and its frame loop. It is not Unity,
// and it is not written from Unity's source.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        /// <summary>The scene's objects, active or not; prefabs stay out of it.</summary>
        public static readonly List<GameObject> objects = new List<GameObject>();
        /// <summary>The name of the scene last loaded.</summary>
        public static string scene;
        internal static readonly List<GameObject> removals = new List<GameObject>();
        private static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        /// <summary>
        /// One frame: Start, FixedUpdate, the physics step, Update, the animation events,
        /// OnBecameInvisible, then the removals.
        /// </summary>
        public static void Step()
        {
            GameObject[] active = objects.Where(o => o.activeSelf).ToArray();
            foreach (MonoBehaviour script in active.SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(s => s.enabled && !s.started).ToArray())
            {
                script.started = true;
                Call(script, "Start");
            }
            foreach (GameObject o in active) Send(o, "FixedUpdate");
            Physics(active);
            foreach (GameObject o in active) Send(o, "Update");
            foreach (GameObject o in active) o.GetComponent<Animator>()?.Play();
            foreach (GameObject o in active)
            {
                Vector3 p = o.transform.position;
                bool inView = Math.Abs(p.x) <= 9 && Math.Abs(p.y) <= 5;
                if (o.visible && !inView) Send(o, "OnBecameInvisible");
                o.visible = inView;
            }
            foreach (GameObject o in removals) objects.Remove(o);
            removals.Clear();
        }

        private static void Physics(GameObject[] active)
        {
            foreach (GameObject o in active)
            {
                Rigidbody2D body = o.GetComponent<Rigidbody2D>();
                if (body == null) continue;
                Vector3 p = o.transform.position;
                o.transform.position = new Vector3(p.x + body.velocity.x * Time.deltaTime, p.y + body.velocity.y * Time.deltaTime, p.z);
            }
            Collider2D[] colliders = active.SelectMany(o => o.components.OfType<Collider2D>()).ToArray();
            HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Length; i++)
            {
                for (int j = i + 1; j < colliders.Length; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    if (Math.Abs(a.transform.position.x - b.transform.position.x) >= 1 || Math.Abs(a.transform.position.y - b.transform.position.y) >= 1) continue;
                    now.Add((a, b));
                    if (touching.Contains((a, b))) continue;
                    Send(a.gameObject, "OnTriggerEnter2D", b);
                    Send(b.gameObject, "OnTriggerEnter2D", a);
                }
            }
            touching = now;
        }

        /// <summary>Calls the method of that name, private ones included, on the object's scripts.</summary>
        internal static void Send(GameObject o, string method, params object[] args)
        {
            foreach (MonoBehaviour script in o.components.OfType<MonoBehaviour>().Where(s => s.enabled).ToArray()) Call(script, method, args);
        }

        private static void Call(MonoBehaviour script, string method, params object[] args)
        {
            MethodInfo found = script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (found != null && found.GetParameters().Length == args.Length) found.Invoke(script, BindingFlags.DoNotWrapExceptions, null, args, null);
        }
    }
}
