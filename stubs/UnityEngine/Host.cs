// Stand-in for the Unity engine's player loop, the one part of this stand-in that is not Unity's API.
// Host.Frame plays one frame (60 a second) with the keys held in it; the scene is one static world.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        internal static List<GameObject> scene = new List<GameObject>();
        internal static HashSet<KeyCode> held = new HashSet<KeyCode>();
        internal static HashSet<KeyCode> before = new HashSet<KeyCode>();
        static List<(IEnumerator routine, float wake)> coroutines = new List<(IEnumerator, float)>();
        static int frames;

        public static void Frame(params KeyCode[] keys)
        {
            before = held;
            held = new HashSet<KeyCode>(keys);
            Time.time = ++frames / 60f;
            List<MonoBehaviour> behaviours = Live().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
            List<MonoBehaviour> fresh = behaviours.Where(b => !b.started).ToList();
            // Awake runs here at the first frame after the object is made, while Unity calls it as
            // soon as an active object is created.
            fresh.ForEach(b => Call(b, "Awake"));
            fresh.ForEach(b => b.started = true);
            // Start runs for disabled behaviours too here, while Unity waits until a behaviour is
            // enabled.
            fresh.ForEach(b => Call(b, "Start"));
            foreach (MonoBehaviour behaviour in behaviours.Where(b => b.enabled))
            {
                Call(behaviour, "Update");
            }
            foreach ((IEnumerator routine, float wake) waiting in coroutines.Where(c => c.wake <= Time.time).ToList())
            {
                coroutines.Remove(waiting);
                Resume(waiting.routine);
            }
            scene.RemoveAll(g => g.destroyed);
        }

        internal static IEnumerable<GameObject> Live() => scene.Where(g => g.activeSelf && !g.destroyed);

        internal static void Clear()
        {
            scene.Clear();
            coroutines.Clear();
        }

        // Unity finds its messages by name, private ones too.
        internal static void Call(MonoBehaviour behaviour, string method, params object[] args)
        {
            MethodInfo info = behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            info?.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, info.GetParameters().Length == 0 ? null : args, null);
        }

        internal static void Resume(IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                coroutines.Add((routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
            }
        }
    }
}
