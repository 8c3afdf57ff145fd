// Stand-in for DOTween (DG.Tweening), a working replacement: a tween moves a value from where it is when it starts to
// its end value over its duration, eased, and fires its callbacks; a sequence plays tweens and callbacks on one timeline.
using System;
using System.Collections.Generic;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public delegate T DOGetter<out T>();

    public delegate void DOSetter<in T>(T pNewValue);

    public abstract class Tween
    {
        internal float duration;
        internal float position;
        internal Ease ease;
        internal bool active = true;
        internal bool completed;
        internal bool unscaled;
        internal Sequence owner;
        internal UnityEngine.Object target;
        internal TweenCallback onComplete;

        /// <summary>Plays the tween to a point of its timeline; it completes (and is killed) once it reaches its end.</summary>
        internal void Goto(float to)
        {
            if (completed) return;
            if (!ReferenceEquals(target, null) && target == null)
            {
                completed = true;
                active = false;
                return;
            }
            position = Math.Min(to, duration);
            Apply(position);
            if (to < duration) return;
            completed = true;
            active = false;
            DOTween.Invoke(onComplete);
        }

        protected abstract void Apply(float at);
    }

    public abstract class Tweener : Tween
    {
        protected Tweener() { ease = Ease.OutQuad; }
    }

    /// <summary>A tweener of one value: the start value is read through the getter when the tween starts playing.</summary>
    internal sealed class ValueTweener<T> : Tweener
    {
        private readonly DOGetter<T> _getter;
        private readonly DOSetter<T> _setter;
        private readonly Func<T, T, float, T> _lerp;
        private readonly T _end;
        private T _start;
        private bool _started;

        public ValueTweener(DOGetter<T> getter, DOSetter<T> setter, T end, float duration, Func<T, T, float, T> lerp)
        {
            _getter = getter;
            _setter = setter;
            _end = end;
            _lerp = lerp;
            this.duration = Math.Max(duration, 0f);
        }

        protected override void Apply(float at)
        {
            if (!_started)
            {
                _start = _getter();
                _started = true;
            }
            _setter(_lerp(_start, _end, Easing.Evaluate(ease, duration > 0f ? at / duration : 1f)));
        }
    }

    public sealed class Sequence : Tween
    {
        private sealed class Item
        {
            public float at;
            public Tween tween;
            public TweenCallback callback;
        }

        private readonly List<Item> _items = new List<Item>();
        private float _lastAppend;

        internal Sequence() { ease = Ease.Linear; }

        /// <summary>Adds a tween at the end of the timeline.</summary>
        public Sequence Append(Tween t)
        {
            _lastAppend = duration;
            Add(new Item { at = duration, tween = t });
            return this;
        }

        /// <summary>Adds a tween that starts with the last appended one.</summary>
        public Sequence Join(Tween t)
        {
            Add(new Item { at = _lastAppend, tween = t });
            return this;
        }

        /// <summary>Adds a callback at the end of the timeline.</summary>
        public Sequence AppendCallback(TweenCallback callback)
        {
            Add(new Item { at = duration, callback = callback });
            return this;
        }

        /// <summary>Adds an empty stretch of time at the end of the timeline.</summary>
        public Sequence AppendInterval(float interval)
        {
            duration += Math.Max(interval, 0f);
            return this;
        }

        private void Add(Item item)
        {
            if (item.tween != null)
            {
                if (item.tween.owner != null || item.tween == this)
                    throw new InvalidOperationException("A tween can be nested in one sequence only, once.");
                item.tween.owner = this;
                DOTween.Detach(item.tween);
                duration = Math.Max(duration, item.at + item.tween.duration);
            }
            int index = _items.Count;
            while (index > 0 && _items[index - 1].at > item.at) index--;
            _items.Insert(index, item);
        }

        protected override void Apply(float at)
        {
            var local = duration > 0f ? Easing.Evaluate(ease, at / duration) * duration : at;
            foreach (var item in _items.ToArray())
            {
                if (local < item.at) break;
                if (item.tween != null) item.tween.Goto(local - item.at);
                else if (item.callback != null)
                {
                    var callback = item.callback;
                    item.callback = null;
                    DOTween.Invoke(callback);
                }
            }
        }
    }

    public enum Ease
    {
        Linear,
        InSine,
        InOutSine,
        OutQuad
    }

    internal static class Easing
    {
        public static float Evaluate(Ease ease, float t)
        {
            t = Math.Max(0f, Math.Min(1f, t));
            switch (ease)
            {
                case Ease.InSine: return 1f - (float)Math.Cos(t * Math.PI / 2);
                case Ease.InOutSine: return (1f - (float)Math.Cos(t * Math.PI)) / 2f;
                case Ease.OutQuad: return 1f - (1f - t) * (1f - t);
                default: return t;
            }
        }
    }
}
