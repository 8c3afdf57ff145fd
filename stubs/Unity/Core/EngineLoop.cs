// Stand-in for the Unity engine's player loop. The host (and the tests, through the host) call Frame() to run one
// frame: async operations land, Start, FixedUpdate, Update, invokes, coroutines, LateUpdate, end of frame, destroys.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;

namespace UnityEngine
{
    public static class EngineLoop
    {
        internal const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        private static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        private static readonly List<Coroutine> routines = new List<Coroutine>();
        private static readonly List<Timer> timers = new List<Timer>();
        private static readonly List<AsyncOperation> operations = new List<AsyncOperation>();
        private static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        private static readonly EngineSyncContext context = new EngineSyncContext();

        /// <summary>Seconds of game time that one frame advances.</summary>
        public static float FrameTime = 0.05f;

        private class Timer
        {
            public object owner;
            public string method;
            public Action action;
            public float time;
            public float repeat;
        }

        /// <summary>Makes this thread the engine's main thread: awaited continuations come back in a frame.</summary>
        public static void Enter() => SynchronizationContext.SetSynchronizationContext(context);

        /// <summary>Runs frames until the given seconds of game time have passed.</summary>
        public static void Run(float seconds)
        {
            var end = Time.unscaledTime + seconds - FrameTime / 2;
            do Frame(); while (Time.unscaledTime < end);
        }

        /// <summary>
        /// Each frame advances time by the fixed FrameTime and runs FixedUpdate exactly once before
        /// Update; in Unity delta time follows the real clock and FixedUpdate runs as many times as
        /// its fixed step fits, none or several.
        /// </summary>
        public static void Frame()
        {
            Enter();
            Time.Advance(FrameTime);
            foreach (var op in operations.ToArray())
            {
                if (!op.Poll()) continue;
                operations.Remove(op);
                Safe(op.Complete);
            }
            context.Drain();
            foreach (var mb in behaviours.ToArray())
                if (!mb.started && mb.isActiveAndEnabled)
                {
                    mb.started = true;
                    var result = CallMessage(mb, "Start", null);
                    if (result is IEnumerator e) mb.StartCoroutine(e);
                }
            Broadcast("FixedUpdate");
            Broadcast("Update");
            foreach (var t in timers.ToArray())
            {
                if (!timers.Contains(t) || t.time > Time.time) continue;
                if (t.repeat >= 0) t.time += Math.Max(t.repeat, FrameTime); else timers.Remove(t);
                if (t.owner is Object o && o == null) { timers.Remove(t); continue; }
                if (t.action != null) Safe(t.action);
                else CallMessage((MonoBehaviour)t.owner, t.method, null);
            }
            StepRoutines(false);
            Broadcast("LateUpdate");
            StepRoutines(true);
            context.Drain();
            foreach (var obj in destroyQueue.ToArray())
            {
                destroyQueue.Remove(obj);
                if (obj is Component c && !(c is Transform)) DestroyComponent(c, c.gameObject != null && c.gameObject.activeInHierarchy);
                else if (obj is GameObject || obj is Component) ((obj as GameObject) ?? ((Component)obj).gameObject)?.OnDestroyObject();
                else obj.OnDestroyObject();
            }
        }

        /// <summary>The application goes to the background (true) or comes back (false).</summary>
        public static void Pause(bool paused)
        {
            Enter();
            foreach (var mb in Live()) CallMessage(mb, "OnApplicationPause", paused);
            foreach (var mb in Live()) CallMessage(mb, "OnApplicationFocus", !paused);
            context.Drain();
        }

        /// <summary>The application quits: OnApplicationQuit, then the preferences are written.</summary>
        public static void Quit()
        {
            Enter();
            // Objects are not destroyed afterwards, so no OnDisable or OnDestroy follows, unlike a
            // Unity player, which tears its scene down on quit.
            foreach (var mb in Live()) CallMessage(mb, "OnApplicationQuit", null);
            context.Drain();
            PlayerPrefs.Save();
        }

        /// <summary>Forgets every object and every pending piece of work, as a fresh start of the player.</summary>
        public static void Reset()
        {
            foreach (var go in objects.ToArray())
            {
                go.destroyed = true;
                foreach (var component in go.components) component.destroyed = true;
            }
            objects.Clear();
            destroyQueue.Clear();
            behaviours.Clear();
            routines.Clear();
            timers.Clear();
            operations.Clear();
            context.Drain();
            Time.Reset();
            PlayerPrefs.Reload();
            SceneManagement.SceneManager.Reset();
        }

        /// <summary>Runs an action on the next frame, as engine callbacks do.</summary>
        public static void NextFrame(Action action) => AddOperation(new AsyncOperation(), null, action);

        internal static void AddOperation(AsyncOperation op, Func<bool> poll, Action complete)
        {
            op.poll = poll;
            op.onComplete = complete;
            operations.Add(op);
        }

        private static IEnumerable<MonoBehaviour> Live() => behaviours.Where(b => !b.destroyed).ToArray();

        private static void Broadcast(string message)
        {
            foreach (var mb in behaviours.ToArray())
                if (mb.started && mb.isActiveAndEnabled) CallMessage(mb, message, null);
        }

        internal static object CallMessage(object target, string name, object arg)
        {
            var type = target.GetType();
            if (!messages.TryGetValue((type, name), out var method))
            {
                for (var t = type; t != null && method == null; t = t.BaseType)
                    method = t.GetMethods(Flags | BindingFlags.DeclaredOnly).FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1 && !m.IsGenericMethod);
                messages[(type, name)] = method;
            }
            if (method == null) return null;
            try
            {
                return method.Invoke(target, method.GetParameters().Length == 0 ? null : new[] { arg });
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
                return null;
            }
        }

        internal static void Safe(Action action)
        {
            try { action(); }
            catch (Exception e) { Debug.LogException(e); }
        }

        internal static void Awaken(Component component)
        {
            if (!(component is MonoBehaviour mb) || mb.awoken) return;
            mb.awoken = true;
            behaviours.Add(mb);
            CallMessage(mb, "Awake", null);
            if (mb.enabled && !mb.destroyed && mb.gameObject.activeInHierarchy) CallMessage(mb, "OnEnable", null);
        }

        internal static void ActiveChanged(GameObject go, bool nowActive)
        {
            foreach (var c in go.components.ToArray())
            {
                if (!(c is MonoBehaviour mb) || mb.destroyed) continue;
                if (nowActive)
                {
                    if (!mb.awoken) Awaken(mb);
                    else if (mb.enabled) CallMessage(mb, "OnEnable", null);
                }
                else if (mb.awoken && mb.enabled)
                {
                    CallMessage(mb, "OnDisable", null);
                    StopAllCoroutines(mb);
                }
            }
            foreach (var child in go.transform.children.ToArray())
                if (child.gameObject.activeSelf) ActiveChanged(child.gameObject, nowActive);
        }

        internal static void EnabledChanged(MonoBehaviour mb, bool enabled)
        {
            if (!mb.awoken) Awaken(mb);
            else CallMessage(mb, enabled ? "OnEnable" : "OnDisable", null);
        }

        internal static void DestroyComponent(Component c, bool wasActive)
        {
            if (c.destroyed) return;
            if (c is MonoBehaviour mb && mb.awoken)
            {
                if (wasActive && mb.enabled) CallMessage(mb, "OnDisable", null);
                CallMessage(mb, "OnDestroy", null);
                StopAllCoroutines(mb);
                CancelInvoke(mb, null);
                behaviours.Remove(mb);
            }
            c.destroyed = true;
            if (!(c is Transform)) c.gameObject?.components.Remove(c);
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine == null) return null;
            if (owner != null && !owner.gameObject.activeInHierarchy)
            {
                Debug.LogError($"Coroutine couldn't be started because the game object '{owner.name}' is inactive!");
                return null;
            }
            var co = new Coroutine { owner = owner, root = routine, startFrame = Time.frameCount };
            co.stack.Push(routine);
            routines.Add(co);
            Advance(co);
            return co;
        }

        internal static void StopCoroutine(Coroutine co)
        {
            if (co == null) return;
            co.finished = true;
            routines.Remove(co);
        }

        internal static void StopCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            foreach (var co in routines.Where(r => r.owner == owner && r.root == routine).ToArray()) StopCoroutine(co);
        }

        internal static void StopAllCoroutines(MonoBehaviour owner)
        {
            foreach (var co in routines.Where(r => ReferenceEquals(r.owner, owner)).ToArray()) StopCoroutine(co);
        }

        private static void StepRoutines(bool endOfFrame)
        {
            foreach (var co in routines.ToArray())
            {
                if (co.finished || !routines.Contains(co)) continue;
                if (!ReferenceEquals(co.owner, null) && (co.owner.destroyed || !co.owner.gameObject.activeInHierarchy))
                {
                    StopCoroutine(co);
                    continue;
                }
                if ((co.waitFor is WaitForEndOfFrame) != endOfFrame || !Ready(co)) continue;
                Advance(co);
            }
        }

        private static bool Ready(Coroutine co)
        {
            switch (co.waitFor)
            {
                case WaitForSeconds _: return Time.time >= co.waitUntil;
                case WaitForEndOfFrame _: return true;
                case Coroutine other: return other.finished;
                case AsyncOperation op: return op.isDone;
                // Any other yield, null or WaitForFixedUpdate alike, resumes on the next frame in
                // the pass after Update; Unity resumes WaitForFixedUpdate after the physics step.
                default: return co.startFrame < Time.frameCount;
            }
        }

        private static void Advance(Coroutine co)
        {
            co.startFrame = Time.frameCount;
            co.waitFor = null;
            while (!co.finished)
            {
                var top = co.stack.Peek();
                bool moved;
                try { moved = top.MoveNext(); }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    StopCoroutine(co);
                    return;
                }
                if (!moved)
                {
                    co.stack.Pop();
                    if (co.stack.Count == 0) StopCoroutine(co);
                    continue;
                }
                var y = top.Current;
                if (y is IEnumerator nested)
                {
                    co.stack.Push(nested);
                    continue;
                }
                co.waitFor = y;
                if (y is WaitForSeconds w) co.waitUntil = Time.time + w.seconds;
                return;
            }
        }

        internal static void AddInvoke(MonoBehaviour owner, string method, float time, float repeat)
            => timers.Add(new Timer { owner = owner, method = method, time = Time.time + time, repeat = repeat });

        internal static void AddTimer(object owner, float time, Action action)
            => timers.Add(new Timer { owner = owner, action = action, time = Time.time + time, repeat = -1f });

        internal static void CancelInvoke(MonoBehaviour owner, string method)
            => timers.RemoveAll(t => ReferenceEquals(t.owner, owner) && t.action == null && (method == null || t.method == method));

        internal static bool IsInvoking(MonoBehaviour owner, string method)
            => timers.Any(t => ReferenceEquals(t.owner, owner) && t.action == null && (method == null || t.method == method));

        private sealed class EngineSyncContext : SynchronizationContext
        {
            private readonly ConcurrentQueue<(SendOrPostCallback, object)> _queue = new ConcurrentQueue<(SendOrPostCallback, object)>();

            public override void Post(SendOrPostCallback d, object state) => _queue.Enqueue((d, state));

            /// <summary>
            /// Runs the callback at once on the calling thread, even off the main thread; Unity's
            /// context queues it for the main thread and waits.
            /// </summary>
            public override void Send(SendOrPostCallback d, object state) => d(state);

            public override SynchronizationContext CreateCopy() => this;

            /// <summary>Runs the work posted so far; work that it posts in turn waits for the next drain.</summary>
            public void Drain()
            {
                for (int n = _queue.Count; n > 0 && _queue.TryDequeue(out var work); n--) Safe(() => work.Item1(work.Item2));
            }
        }
    }
}
