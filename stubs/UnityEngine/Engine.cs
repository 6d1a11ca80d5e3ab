// Stand-in for the Unity engine: the player loop. The start and the tests use Engine to build scenes and
// to step frames; the game's scripts only see the life cycle, coroutines, Invoke, Time and Debug.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        // Frames run at a fixed step: 60 to a second of game time.
        public const float FrameTime = 1f / 60f;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Component> components = new List<Component>();
        internal static bool building;
        internal static AsyncOperation loading;

        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<Timer> timers = new List<Timer>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        class Timer
        {
            internal Component owner;
            internal double at;
            internal Action action;
        }

        // Replaces every object of the last scene by those that build makes. Awake and OnEnable run once
        // the whole scene stands, as when Unity loads a scene.
        public static void Load(Action build)
        {
            foreach (GameObject go in objects.ToArray())
            {
                if (go.transform.parentT is null)
                {
                    Object.Destroy(go);
                }
            }
            objects.Clear();
            components.Clear();
            coroutines.Clear();
            timers.Clear();
            loading = null;
            building = true;
            build();
            building = false;
            foreach (GameObject go in objects.ToArray())
            {
                if (go.transform.parentT is null && go.activeInHierarchy)
                {
                    Activate(go);
                }
            }
        }

        // Runs the given seconds of frames.
        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds / FrameTime); i > 0; i--)
            {
                Step();
            }
        }

        // One frame: a scene whose loading was let through, physics and trigger messages, Start,
        // Update, Invokes and animation events, coroutines, tweens, and the loading's progress.
        public static void Step()
        {
            if (loading != null && loading.progress >= 0.9f && loading.allowSceneActivation)
            {
                AsyncOperation op = loading;
                SceneManager.LoadScene(op.scene);
                op.progress = 1;
                op.isDone = true;
            }
            Time.Advance(FrameTime);
            objects.RemoveAll(o => o.destroyed);
            components.RemoveAll(c => c.destroyed);
            if (Time.deltaTime > 0)
            {
                // Physics is stepped once a frame by the scaled frame time, and fixedDeltaTime is
                // never read, unlike Unity, which steps physics and FixedUpdate in fixed steps of
                // fixedDeltaTime.
                Physics2D.Simulate(Time.deltaTime);
            }
            Component[] all = components.ToArray();
            foreach (Component c in all)
            {
                if (c is MonoBehaviour b && b.live && !b.started && !b.destroyed)
                {
                    b.started = true;
                    Send(b, "Start");
                }
            }
            foreach (Component c in all)
            {
                if (c is MonoBehaviour b && b.live && b.started && !b.destroyed)
                {
                    Send(b, "Update");
                }
            }
            foreach (Timer t in timers.ToArray())
            {
                if (t.at <= Time.time && timers.Remove(t) && !t.owner.destroyed)
                {
                    Try(t.action);
                }
            }
            foreach (Coroutine co in coroutines.ToArray())
            {
                if (co.stopped || co.owner.destroyed)
                {
                    coroutines.Remove(co);
                }
                else if (co.wait is WaitForSeconds ? Time.time >= co.resumeAt : !(co.wait is WaitUntil u) || u.predicate())
                {
                    Advance(co);
                }
            }
            DG.Tweening.Tween.Step(Time.deltaTime);
            if (loading != null)
            {
                // Progress climbs by a fixed 0.3 a frame and stops at 0.9, unlike Unity, where it
                // follows the real load, though Unity too holds at 0.9 while allowSceneActivation
                // is false.
                loading.progress = Mathf.Min(loading.progress + 0.3f, 0.9f);
            }
            Input.EndFrame();
        }

        internal static void Activate(GameObject go)
        {
            if (building)
            {
                return;
            }
            foreach (Component c in go.components.ToArray())
            {
                if (!go.activeInHierarchy)
                {
                    return;
                }
                if (!c.destroyed)
                {
                    c.OnActivate();
                }
            }
            foreach (Transform child in go.transform.children.ToArray())
            {
                if (child.gameObject.activeSelf && go.activeInHierarchy)
                {
                    Activate(child.gameObject);
                }
            }
        }

        internal static void Deactivate(GameObject go)
        {
            foreach (Component c in go.components.ToArray())
            {
                c.OnDeactivate();
            }
            foreach (Transform child in go.transform.children.ToArray())
            {
                if (child.gameObject.activeSelf)
                {
                    Deactivate(child.gameObject);
                }
            }
        }

        // Calls a script's method by name, private or not, as Unity sends its messages.
        internal static void Send(Component target, string name, object arg = null)
        {
            var key = (target.GetType(), name);
            if (!methods.TryGetValue(key, out MethodInfo m))
            {
                methods[key] = m = target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            }
            if (m != null)
            {
                Try(() => m.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { arg }));
            }
        }

        internal static void SendAll(GameObject go, string name, object arg = null)
        {
            foreach (Component c in go.components.ToArray())
            {
                if (c is MonoBehaviour)
                {
                    Send(c, name, arg);
                }
            }
        }

        // As in Unity, an exception in a script is logged and the frame goes on.
        static void Try(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                Debug.LogException(e is TargetInvocationException && e.InnerException != null ? e.InnerException : e);
            }
        }

        internal static void After(Component owner, float delay, Action action)
        {
            timers.Add(new Timer { owner = owner, at = Time.time + delay, action = action });
        }

        internal static void CancelTimers(Component owner)
        {
            timers.RemoveAll(t => ReferenceEquals(t.owner, owner));
        }

        // Runs the routine at once up to its first yield, as StartCoroutine does.
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var co = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(co);
            Advance(co);
            return co;
        }

        internal static void StopCoroutines(MonoBehaviour owner)
        {
            foreach (Coroutine co in coroutines)
            {
                if (ReferenceEquals(co.owner, owner))
                {
                    co.stopped = true;
                }
            }
            coroutines.RemoveAll(co => co.stopped);
        }

        static void Advance(Coroutine co)
        {
            bool more = false;
            Try(() => more = co.routine.MoveNext());
            if (!more || co.stopped)
            {
                co.stopped = true;
                coroutines.Remove(co);
                return;
            }
            co.wait = co.routine.Current;
            if (co.wait is WaitForSeconds w)
            {
                co.resumeAt = Time.time + w.seconds;
            }
        }
    }

    public class YieldInstruction
    {
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal object wait;
        internal double resumeAt;
        internal bool stopped;
    }

    // Waits the given seconds of game time, so a time scale of 0 holds it.
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitUntil
    {
        internal readonly Func<bool> predicate;

        public WaitUntil(Func<bool> predicate) { this.predicate = predicate; }
    }

    public static class Time
    {
        static double now;

        public static float time { get { return (float)now; } }

        public static float deltaTime { get; private set; }

        public static float timeScale { get; set; } = 1;

        public static float fixedDeltaTime { get; set; } = 0.02f;

        internal static void Advance(float frame)
        {
            // Every frame lasts exactly FrameTime before scaling, unlike Unity, where deltaTime
            // follows the real time each frame took.
            deltaTime = frame * timeScale;
            now += deltaTime;
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.Error.WriteLine(message); }

        public static void LogError(object message) { Console.Error.WriteLine("Error: " + message); }

        public static void LogException(Exception e) { Console.Error.WriteLine(e); }
    }
}
