// Stand-in for the Unity engine's events (UnityEngine.Events): a list of listeners that Invoke calls in order.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    [Serializable]
    public abstract class UnityEventBase
    {
        private readonly List<Delegate> _listeners = new List<Delegate>();

        protected void Add(Delegate listener) { if (listener != null) _listeners.Add(listener); }

        protected void Remove(Delegate listener) { int i = _listeners.LastIndexOf(listener); if (i >= 0) _listeners.RemoveAt(i); }

        public void RemoveAllListeners() => _listeners.Clear();

        /// <summary>
        /// Always 0 here, since no listeners set in the editor are kept; Unity counts those
        /// persistent listeners.
        /// </summary>
        public int GetPersistentEventCount() => 0;

        protected void Call(Action<Delegate> invoke)
        {
            foreach (var listener in _listeners.ToArray()) invoke(listener);
        }
    }

    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call) => Add(call);
        public void RemoveListener(UnityAction call) => Remove(call);
        public void Invoke() => Call(d => ((UnityAction)d)());
    }

    [Serializable]
    public class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call) => Add(call);
        public void RemoveListener(UnityAction<T0> call) => Remove(call);
        public void Invoke(T0 arg0) => Call(d => ((UnityAction<T0>)d)(arg0));
    }
}
