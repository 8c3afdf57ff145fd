// Stand-in for the Unity engine: asynchronous operations, completed by EngineLoop on a later frame.
using System;

namespace UnityEngine
{
    public class AsyncOperation : YieldInstruction
    {
        private Action<AsyncOperation> _completed;
        internal Func<bool> poll;
        internal Action onComplete;

        public bool isDone { get; private set; }
        /// <summary>
        /// Only 0, 0.9 while activation is held, or 1; Unity reports gradual progress.
        /// </summary>
        public float progress => isDone ? 1f : allowSceneActivation ? 0f : 0.9f;
        public int priority { get; set; }
        public bool allowSceneActivation { get; set; } = true;

        public event Action<AsyncOperation> completed
        {
            add
            {
                if (isDone) value(this);
                else _completed += value;
            }
            remove => _completed -= value;
        }

        internal bool Poll() => poll == null || poll();

        internal void Complete()
        {
            onComplete?.Invoke();
            isDone = true;
            _completed?.Invoke(this);
        }
    }

    public class ResourceRequest : AsyncOperation
    {
        internal Object loaded;
        public Object asset => loaded;
    }
}
