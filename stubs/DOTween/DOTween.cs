// Stand-in for DOTween (DG.Tweening), a working replacement: a hidden runner object, made when a tween is created and
// made again after the engine destroyed it, advances every playing tween by the frame's time in its Update.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public static class DOTween
    {
        private static readonly List<Tween> playing = new List<Tween>();
        private static DOTweenRunner runner;

        public static Sequence Sequence() => Play(new Sequence());

        public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
            => Play(new ValueTweener<float>(getter, setter, endValue, duration, Mathf.LerpUnclamped));

        internal static T Play<T>(T tween) where T : Tween
        {
            if (runner == null || runner.gameObject == null)
            {
                playing.Clear();
                var go = new GameObject("[DOTween]") { hideFlags = HideFlags.HideAndDontSave };
                UnityEngine.Object.DontDestroyOnLoad(go);
                runner = go.AddComponent<DOTweenRunner>();
            }
            playing.Add(tween);
            return tween;
        }

        internal static void Detach(Tween tween) => playing.Remove(tween);

        internal static void Step()
        {
            foreach (var tween in playing.ToArray())
            {
                if (tween.active && tween.owner == null)
                    tween.Goto(tween.position + (tween.unscaled ? Time.unscaledDeltaTime : Time.deltaTime));
                if (!tween.active || tween.owner != null) playing.Remove(tween);
            }
        }

        internal static void Invoke(TweenCallback callback)
        {
            if (callback == null) return;
            try { callback(); }
            catch (Exception e) { Debug.LogException(e); }
        }
    }

    /// <summary>The hidden object whose Update plays the tweens each frame.</summary>
    internal sealed class DOTweenRunner : MonoBehaviour
    {
        private void Update() => DOTween.Step();
    }

    public static class DOVirtual
    {
        /// <summary>Calls back after the delay; by default the delay runs on unscaled time.</summary>
        public static Tween DelayedCall(float delay, TweenCallback callback, bool ignoreTimeScale = true)
        {
            var sequence = DOTween.Sequence().AppendInterval(delay).OnComplete(callback);
            sequence.unscaled = ignoreTimeScale;
            return sequence;
        }

        public static float EasedValue(float from, float to, float lifetimePercentage, Ease easeType)
            => from + (to - from) * Easing.Evaluate(easeType, lifetimePercentage);
    }
}
