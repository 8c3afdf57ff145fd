// Stand-in for the Unity engine's animator (UnityEngine.Animator): parameters are kept by name hash; the current state
// is a one-second clip that plays on game time at the animator's speed, started by Play and SetTrigger. Nothing moves.
using System.Collections.Generic;

namespace UnityEngine
{
    public struct AnimatorStateInfo
    {
        internal AnimatorStateInfo(int hash, float normalizedTime)
        {
            shortNameHash = hash;
            this.normalizedTime = normalizedTime;
        }

        public int shortNameHash { get; }
        public float normalizedTime { get; }
    }

    public class Animator : Behaviour
    {
        private const float StateLength = 1f;

        private readonly Dictionary<int, bool> _bools = new Dictionary<int, bool>();
        private readonly Dictionary<int, int> _ints = new Dictionary<int, int>();
        private float _speed = 1f;
        private int _state;
        private float _stateTime;
        private float _stamp = Time.time;

        /// <summary>A stable 32-bit hash of the name (FNV-1a).</summary>
        public static int StringToHash(string name)
        {
            unchecked
            {
                uint hash = 2166136261;
                foreach (char c in name ?? "") hash = (hash ^ c) * 16777619;
                return (int)hash;
            }
        }

        public float speed
        {
            get => _speed;
            set { Fold(); _speed = value; }
        }

        public void SetBool(string name, bool value) => SetBool(StringToHash(name), value);
        public void SetBool(int id, bool value) => _bools[id] = value;
        public bool GetBool(string name) => GetBool(StringToHash(name));
        public bool GetBool(int id) => _bools.TryGetValue(id, out var v) && v;
        public void SetInteger(string name, int value) => _ints[StringToHash(name)] = value;

        /// <summary>The trigger is taken at once: the state of that name starts.</summary>
        public void SetTrigger(int id) => Enter(id, 0f);

        /// <summary>Nothing is pending, as SetTrigger is taken at once.</summary>
        public void ResetTrigger(int id) { }

        public void Play(string stateName, int layer = -1, float normalizedTime = float.NegativeInfinity) => Play(StringToHash(stateName), layer, normalizedTime);

        public void Play(int stateNameHash, int layer = -1, float normalizedTime = float.NegativeInfinity)
            => Enter(stateNameHash, float.IsNegativeInfinity(normalizedTime) ? 0f : normalizedTime);

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            Fold();
            return new AnimatorStateInfo(_state, _stateTime);
        }

        private void Enter(int state, float normalizedTime)
        {
            _state = state;
            _stateTime = normalizedTime;
            _stamp = Time.time;
        }

        private void Fold()
        {
            _stateTime += (Time.time - _stamp) * _speed / StateLength;
            _stamp = Time.time;
        }
    }
}
