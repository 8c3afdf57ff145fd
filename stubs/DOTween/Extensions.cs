// Stand-in for DOTween (DG.Tweening), a working replacement: the settings and the transform shortcuts that start tweens.
using UnityEngine;

namespace DG.Tweening
{
    /// <summary>
    /// Unlike DOTween, this stub's DOMove takes no snapping argument.
    /// </summary>
    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            t.ease = ease;
            return t;
        }

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onComplete = action;
            return t;
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration)
            => DOTween.Play(new ValueTweener<Vector3>(() => target.position, v => target.position = v, endValue, duration, Vector3.LerpUnclamped) { target = target });

        public static Tweener DOScale(this Transform target, float endValue, float duration)
            => DOTween.Play(new ValueTweener<Vector3>(() => target.localScale, v => target.localScale = v, Vector3.one * endValue, duration, Vector3.LerpUnclamped) { target = target });
    }
}
