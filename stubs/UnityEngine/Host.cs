// Stand-in for the Unity engine (not Unity's code): the host's frame loop and coroutines.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    // The host's part, not Unity's API: runs frames as the engine's player loop would.
    public static class Host
    {
        internal static readonly List<GameObject> Objects = new List<GameObject>();
        internal static readonly List<Coroutine> Routines = new List<Coroutine>();
        internal static readonly List<Object> ToDestroy = new List<Object>();
        internal static int FrameCount;
        internal static float Now;

        // One frame: Start for what has not started, Update, movement and triggers,
        // coroutines, then what was destroyed this frame leaves the scene.
        public static void Frame(float deltaTime)
        {
            if (Application.HasQuit) return;
            Time.deltaTime = deltaTime;
            FrameCount++;
            Now += deltaTime;
            foreach (var mb in Behaviours().Where(mb => !mb.started).ToList())
                if (Runs(mb))
                {
                    mb.started = true;
                    mb.Call("Start", new object[0]);
                }
            foreach (var mb in Behaviours().Where(mb => mb.started).ToList())
                if (Runs(mb)) mb.Call("Update", new object[0]);
            foreach (var agent in Live<AI.NavMeshAgent>()) agent.Move();
            foreach (var body in Live<Rigidbody>()) body.Move();
            foreach (var c in Routines.ToList())
            {
                bool alive = c.Owner && c.Owner.gameObject.activeInHierarchy;
                if (!alive || c.Ready() && !c.Step()) Routines.Remove(c);
            }
            foreach (var o in ToDestroy.ToList())
            {
                if (o is GameObject go) Remove(go);
                else if (o is Component c) { c.gameObject.components.Remove(c); c.destroyed = true; }
            }
            ToDestroy.Clear();
        }

        // Empties the scene between runs.
        public static void Clear()
        {
            foreach (var go in Objects.ToList()) Remove(go);
            Routines.Clear();
            ToDestroy.Clear();
            Application.HasQuit = false;
            SceneManagement.SceneManager.LoadedScene = -1;
        }

        // Takes an object out of the scene, to serve as a prefab for Instantiate.
        public static GameObject Prefab(GameObject go)
        {
            Objects.Remove(go);
            foreach (var child in go.transform.children) Prefab(child.gameObject);
            return go;
        }

        static void Remove(GameObject go)
        {
            foreach (var child in go.transform.children.ToList()) Remove(child.gameObject);
            go.transform.SetParentLocal(null);
            Objects.Remove(go);
            go.destroyed = true;
            foreach (var c in go.components) c.destroyed = true;
        }

        static IEnumerable<MonoBehaviour> Behaviours()
        {
            return Objects.ToList().SelectMany(o => o.components.OfType<MonoBehaviour>());
        }

        static bool Runs(MonoBehaviour mb) { return mb && mb.enabled && mb.gameObject.activeInHierarchy; }

        internal static List<T> Live<T>() where T : Component
        {
            return Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToList();
        }
    }

    public sealed class Coroutine
    {
        internal IEnumerator Routine;
        internal MonoBehaviour Owner;
        int frame;
        float waitUntil;

        // Runs to the next yield; false when the coroutine has ended.
        internal bool Step()
        {
            try
            {
                if (!Routine.MoveNext()) return false;
            }
            catch (System.Exception e)
            {
                Debug.LogError(e);
                return false;
            }
            frame = Host.FrameCount;
            waitUntil = Routine.Current is WaitForSeconds w ? Host.Now + w.seconds : 0;
            return true;
        }

        internal bool Ready()
        {
            return Host.FrameCount > frame && Host.Now >= waitUntil && (!(Routine.Current is WWW www) || www.isDone);
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
}
