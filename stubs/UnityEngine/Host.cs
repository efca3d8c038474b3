// Stand-in for the Unity engine: the host that loads scenes and steps frames as Unity does.
// Scenes are not asset files: each name is handed a builder that creates its objects.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
        public static readonly List<GameObject> Objects = new List<GameObject>();
        public static readonly List<string> Log = new List<string>();
        public static bool Quitting;

        internal static string pendingScene;
        internal static readonly List<(MonoBehaviour owner, IEnumerator routine)> coroutines = new List<(MonoBehaviour, IEnumerator)>();
        static HashSet<(BoxCollider2D, BoxCollider2D)> touching = new HashSet<(BoxCollider2D, BoxCollider2D)>();
        static bool press, release;
        static GameObject pressed;

        public static void Print(string line)
        {
            Console.WriteLine(line);
            Log.Add(line);
        }

        // Destroys the running scene's objects and builds the named one; static fields survive.
        public static void LoadScene(string name)
        {
            foreach (GameObject o in Objects.ToList())
                Object.Destroy(o);
            coroutines.Clear();
            Scenes[name]();
        }

        public static void Press() => press = true;
        public static void Release() => release = true;
        public static void PressKey(KeyCode key) => Input.keyDown = key;

        public static void Step()
        {
            var resuming = coroutines.ToList();
            // Awake, OnEnable, FixedUpdate and LateUpdate are never sent here, though Unity calls
            // them.
            foreach (MonoBehaviour b in Behaviours().Where(b => !b.started).ToList())
            {
                b.started = true;
                Send(b, "Start");
            }
            Triggers();
            // A press goes to the collider under the pointer nearest the camera, then nearest the pointer.
            if (press)
            {
                // Unity also sends OnMouseDrag while the button is held, and OnMouseEnter,
                // OnMouseOver and OnMouseExit; this stub sends only OnMouseDown and OnMouseUp.
                Vector2 at = Input.mousePosition;
                pressed = Colliders().Where(c => c.Contains(at, new Vector2()))
                    .OrderBy(c => c.transform.position.z).ThenBy(c => Distance(c, at)).FirstOrDefault()?.gameObject;
                if (pressed != null)
                    Send(pressed, "OnMouseDown");
            }
            else if (release && pressed != null)
                Send(pressed, "OnMouseUp");
            press = release = false;
            foreach (MonoBehaviour b in Behaviours().Where(b => b.started).ToList())
                Send(b, "Update");
            // Yielded values are ignored, so each yield resumes on the next frame, unlike Unity's
            // WaitForSeconds; the coroutines of a deactivated owner keep running here, while Unity
            // stops them.
            foreach (var (owner, routine) in resuming)
                if (owner == null || !Run(() => routine.MoveNext()))
                    coroutines.Remove((owner, routine));
            Input.keyDown = null;
            if (pendingScene != null)
            {
                string name = pendingScene;
                pendingScene = null;
                LoadScene(name);
            }
        }

        // OnTriggerStay2D on both of each overlapping pair every frame, OnTriggerExit2D when they part.
        static void Triggers()
        {
            var now = new HashSet<(BoxCollider2D, BoxCollider2D)>();
            List<BoxCollider2D> all = Colliders().ToList();
            for (int i = 0; i < all.Count; i++)
                for (int j = i + 1; j < all.Count; j++)
                    if (all[i].Contains(all[j].transform.position, new Vector2(all[j].size.x / 2, all[j].size.y / 2)))
                        now.Add((all[i], all[j]));
            // No OnTriggerEnter2D is sent, and any two active box colliders count, where Unity
            // needs a trigger collider and a Rigidbody2D.
            foreach (var (a, b) in now)
                Touch(a, b, "OnTriggerStay2D");
            foreach (var (a, b) in touching.Except(now))
                Touch(a, b, "OnTriggerExit2D");
            touching = now;
        }

        static void Touch(BoxCollider2D a, BoxCollider2D b, string message)
        {
            if (a != null && b != null)
            {
                Send(a.gameObject, message, b);
                Send(b.gameObject, message, a);
            }
        }

        static float Distance(Component c, Vector2 at) => Math.Abs(c.transform.position.x - at.x) + Math.Abs(c.transform.position.y - at.y);

        static IEnumerable<BoxCollider2D> Colliders() =>
            Objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<BoxCollider2D>()).Where(c => c != null);

        static IEnumerable<MonoBehaviour> Behaviours() =>
            Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>());

        static void Send(GameObject target, string message, params object[] args)
        {
            foreach (MonoBehaviour b in target.components.OfType<MonoBehaviour>().ToList())
                Send(b, message, args);
        }

        // Messages reach private methods too; a message to an object destroyed or deactivated
        // meanwhile is dropped, and an exception is printed and the frame goes on, as in Unity.
        static void Send(MonoBehaviour b, string message, params object[] args)
        {
            MethodInfo method = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method != null && b != null && b.gameObject.activeInHierarchy)
                Run(() => method.Invoke(b, method.GetParameters().Length == 0 ? null : args));
        }

        static bool Run(Func<bool> action)
        {
            try
            {
                return action();
            }
            catch (Exception e)
            {
                Print((e.InnerException ?? e).ToString());
                return false;
            }
        }

        static void Run(Action action) => Run(() => { action(); return true; });
    }
}
