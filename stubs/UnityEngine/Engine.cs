// Stand-in for the Unity engine (not Unity's code): the player loop, scene loading and a plain 2D
// physics step. The host fills the build list and calls Frame once for each frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>The build settings: each scene's name and the code that builds it.</summary>
        public static readonly List<(string name, Action build)> BuildList = new List<(string name, Action build)>();
        public static bool QuitCalled;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        internal static int pendingLevel = -1;
        static readonly List<(MonoBehaviour owner, IEnumerator body, float at, int frame)> routines = new List<(MonoBehaviour, IEnumerator, float, int)>();
        static readonly Dictionary<Rigidbody2D, HashSet<Collider2D>> touching = new Dictionary<Rigidbody2D, HashSet<Collider2D>>();
        static int frameCount;

        public static IReadOnlyList<GameObject> Objects { get { return objects; } }

        /// <summary>Replaces the current scene with the one at that index of the build list.</summary>
        public static void Load(int index)
        {
            foreach (var o in objects.ToList()) Kill(o);
            routines.Clear();
            touching.Clear();
            Application.loadedLevel = index;
            BuildList[index].build();
        }

        public static void Frame()
        {
            frameCount++;
            Time.time += Time.deltaTime;
            var live = Behaviours();
            // Awake and Start both run in the first frame a behaviour is live, not Awake at
            // creation as in Unity, so a script added mid-frame gets Awake only next frame.
            foreach (var b in live.Where(b => !b.awoken)) { b.awoken = true; Send(b, "Awake", null); }
            foreach (var b in live.Where(b => !b.started)) { b.started = true; Send(b, "Start", null); }
            if (Time.timeScale > 0)
            {
                Each("FixedUpdate");
                Physics();
            }
            Each("Update");
            foreach (var r in routines.ToList())
            {
                if (r.owner.destroyed) routines.Remove(r);
                else if (r.frame < frameCount && Time.time >= r.at) { routines.Remove(r); Resume(r.owner, r.body); }
            }
            Each("OnGUI");
            foreach (var o in destroyQueue.ToList()) Kill(o);
            destroyQueue.Clear();
            Input.mousePressed = false;
            Input.keysPressed.Clear();
            Input.touches = new Touch[0];
            if (pendingLevel >= 0)
            {
                Load(pendingLevel);
                pendingLevel = -1;
            }
        }

        internal static void Resume(MonoBehaviour owner, IEnumerator body)
        {
            // Only WaitForSeconds sets a delay; any other yielded value resumes next frame, so
            // Unity's other yield instructions have no effect here.
            if (body.MoveNext()) routines.Add((owner, body, Time.time + ((body.Current as WaitForSeconds)?.seconds ?? 0), frameCount));
        }

        static List<MonoBehaviour> Behaviours()
        {
            return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(b => b.enabled).ToList();
        }

        static void Each(string method)
        {
            foreach (var b in Behaviours()) if (b.started) Send(b, method, null);
        }

        internal static bool Send(GameObject target, string method, object value)
        {
            bool found = false;
            foreach (var b in target.components.OfType<MonoBehaviour>().ToList()) found |= Send(b, method, value);
            return found;
        }

        static bool Send(MonoBehaviour b, string method, object value)
        {
            var m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m == null) return false;
            try { m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { value }); }
            catch (TargetInvocationException e) { Debug.Log(e.InnerException); }
            return true;
        }

        static void Kill(Object o)
        {
            o.destroyed = true;
            if (o is Component c) c.gameObject.components.Remove(c);
            if (!(o is GameObject g)) return;
            foreach (var child in g.transform.children.ToList()) Kill(child.gameObject);
            foreach (var part in g.components) part.destroyed = true;
            g.transform.parent = null;
            objects.Remove(g);
        }

        // Gravity on each body; a move into a collider stops at it, a move into a trigger goes on.
        static void Physics()
        {
            var colliders = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Collider2D>()).ToList();
            foreach (var body in objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Rigidbody2D>()).Where(b => b != null && !b.isKinematic).ToList())
            {
                const float step = 1f / 60;
                body.velocity = body.velocity + new Vector2(0, -9.81f) * step;
                Vector2 from = body.transform.position, move = body.velocity * step;
                var own = body.GetComponent<Collider2D>();
                var hits = colliders.Where(c => own != null && c.gameObject != body.gameObject && !c.destroyed && own.Overlaps(from + move, c)).ToList();
                touching.TryGetValue(body, out var before);
                foreach (var c in hits.Where(c => before == null || !before.Contains(c)))
                {
                    if (c.isTrigger || own.isTrigger)
                    {
                        Send(body.gameObject, "OnTriggerEnter2D", c);
                        Send(c.gameObject, "OnTriggerEnter2D", own);
                    }
                    else
                    {
                        Send(body.gameObject, "OnCollisionEnter2D", new Collision2D { gameObject = c.gameObject });
                        Send(c.gameObject, "OnCollisionEnter2D", new Collision2D { gameObject = body.gameObject });
                    }
                }
                touching[body] = new HashSet<Collider2D>(hits);
                var solid = hits.Where(c => !c.isTrigger && !own.isTrigger).ToList();
                float t = 1;
                if (solid.Count > 0)
                {
                    // Stopped where it meets the collider, so that the contact goes on until it moves away
                    t = 0;
                    for (float d = 0.5f; d > 0.001f; d /= 2)
                        if (!solid.Any(c => own.Overlaps(from + move * (t + d), c))) t += d;
                    // The whole velocity stops, with no bounce, friction, sliding or rotation as
                    // Unity's solver would give.
                    body.velocity = Vector2.zero;
                }
                body.transform.position = from + move * t;
            }
        }
    }
}
