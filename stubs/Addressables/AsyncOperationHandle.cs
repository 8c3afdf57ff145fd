// Stand-in for Unity Addressables (UnityEngine.ResourceManagement), a plain stand-in: a handle to a load that the
// engine's frame loop completes on the next frame; a coroutine can wait for it with `yield return handle`.
using System;
using System.Collections;

namespace UnityEngine.ResourceManagement.AsyncOperations
{
    public enum AsyncOperationStatus { None, Succeeded, Failed }

    /// <summary>The shared state of one load, seen through its handles.</summary>
    internal abstract class LoadOperation
    {
        public AsyncOperationStatus status;
        public bool done;
        public bool released;
        public Action<AsyncOperationHandle> completed;
        public abstract object Result { get; }
    }

    internal sealed class LoadOperation<TObject> : LoadOperation
    {
        public TObject result;
        public Action<AsyncOperationHandle<TObject>> completedTyped;

        public override object Result => result;

        public void Complete(TObject value, bool succeeded)
        {
            result = value;
            status = succeeded ? AsyncOperationStatus.Succeeded : AsyncOperationStatus.Failed;
            done = true;
            completedTyped?.Invoke(new AsyncOperationHandle<TObject>(this));
            completed?.Invoke(new AsyncOperationHandle(this));
        }
    }

    public struct AsyncOperationHandle<TObject> : IEnumerator
    {
        internal readonly LoadOperation<TObject> op;

        internal AsyncOperationHandle(LoadOperation<TObject> op) { this.op = op; }

        /// <summary>
        /// A handle with no load gives default here, and Status gives None, where Addressables
        /// throws on an invalid handle.
        /// </summary>
        public TObject Result => op != null ? op.result : default;
        public AsyncOperationStatus Status => op?.status ?? AsyncOperationStatus.None;
        public bool IsDone => op != null && op.done;

        /// <summary>Called when the load completes; at once when it already has.</summary>
        public event Action<AsyncOperationHandle<TObject>> Completed
        {
            add
            {
                if (op == null) throw new InvalidOperationException("Attempting to use an invalid operation handle.");
                if (op.done) value(this);
                else op.completedTyped += value;
            }
            remove { if (op != null) op.completedTyped -= value; }
        }

        public static implicit operator AsyncOperationHandle(AsyncOperationHandle<TObject> handle) => new AsyncOperationHandle(handle.op);

        object IEnumerator.Current => null;
        bool IEnumerator.MoveNext() => op != null && !op.done;
        void IEnumerator.Reset() { }
    }

    public struct AsyncOperationHandle : IEnumerator
    {
        internal readonly LoadOperation op;

        internal AsyncOperationHandle(LoadOperation op) { this.op = op; }

        /// <summary>
        /// As with the typed handle, a handle with no load gives null and None here instead of
        /// throwing as in Addressables.
        /// </summary>
        public object Result => op?.Result;
        public AsyncOperationStatus Status => op?.status ?? AsyncOperationStatus.None;
        public bool IsDone => op != null && op.done;

        public event Action<AsyncOperationHandle> Completed
        {
            add
            {
                if (op == null) throw new InvalidOperationException("Attempting to use an invalid operation handle.");
                if (op.done) value(this);
                else op.completed += value;
            }
            remove { if (op != null) op.completed -= value; }
        }

        object IEnumerator.Current => null;
        bool IEnumerator.MoveNext() => op != null && !op.done;
        void IEnumerator.Reset() { }
    }
}
