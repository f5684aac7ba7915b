/*
 * Animates localScale between two vectors. TweenScale adds a fresh Tween to the target, snaps the
 * scale to the start value and stores the settings. Each Update advances the time, eases it
 * through Evaluate and writes the scale; at the end the Tween removes itself and invokes the
 * callback. Every call adds its own component.
 */
using System;
using UnityEngine;

namespace Evvavo.Video.Tweeening
{
    /// <summary>
    /// A running tween of its object's scale; it removes itself when done and then calls back.
    /// </summary>
    public class Tween : MonoBehaviour
    {
        private Vector3 _from;
        private Vector3 _to;
        private float _duration;
        private float _elapsed;
        private Ease _ease;
        private Action _onComplete;

        public static void TweenScale(GameObject target, Vector3 from, Vector3 to, float duration, Ease ease, Action onComplete = null)
        {
            var tween = target.AddComponent<Tween>();
            tween._from = from;
            tween._to = to;
            tween._duration = duration;
            tween._ease = ease;
            tween._onComplete = onComplete;
            target.transform.localScale = from;
        }

        private void Update()
        {
            _elapsed += Time.deltaTime;
            // A zero or negative duration finishes on the first Update; duration 2 with elapsed
            // 0.5 gives t 0.25.
            float t = _duration > 0f ? Mathf.Clamp01(_elapsed / _duration) : 1f;
            // Unclamped, so eased values outside 0..1 carry the scale past the end values.
            transform.localScale = Vector3.LerpUnclamped(_from, _to, Evaluate(_ease, t));
            if (t < 1f)
            {
                return;
            }

            // Destroy takes effect after this frame's updates, so the callback runs once and may
            // start a new tween on the same object.
            Destroy(this);
            _onComplete?.Invoke();
        }

        /// <summary>
        /// The eased fraction of the tween at t (0..1). Ease lists each family's In, Out and InOut in a row
        /// (Quad to Circ first, then Bounce, Back and Elastic after Linear and Spring): Out and InOut are
        /// made from the family's In curve.
        /// </summary>
        public static float Evaluate(Ease ease, float t)
        {
            if (ease == Ease.Linear)
            {
                return t;
            }

            if (ease == Ease.Spring)
            {
                // Gives 0 at t 0, and 1 at t 1, because the sine term is multiplied by a power of
                // (1 - t).
                return (Mathf.Sin(t * Mathf.PI * (0.2f + 2.5f * t * t * t)) * Mathf.Pow(1f - t, 2.2f) + t) * (1f + 1.2f * (1f - t));
            }

            // Linear and Spring sit between the families, so values after them shift down 2 to
            // continue the family numbering.
            int index = ease < Ease.Linear ? (int)ease : (int)ease - 2;
            int family = index / 3;
            switch (index % 3)
            {
                case 0:
                    return In(family, t);
                case 1:
                    // Mirrors In; for family 1, t 0.5 gives 1 - 0.5³ = 0.875.
                    return 1f - In(family, 1f - t);
                default:
                    // Runs In at double speed, then mirrored; family 0 gives 0.125 at t 0.25 and
                    // 0.875 at t 0.75.
                    return t < 0.5f ? In(family, 2f * t) / 2f : 1f - In(family, 2f - 2f * t) / 2f;
            }
        }

        private static float In(int family, float t)
        {
            switch (family)
            {
                case 4:
                    return 1f - Mathf.Cos(t * Mathf.PI / 2f);
                case 5:
                    return t <= 0f ? 0f : Mathf.Pow(2f, 10f * t - 10f);
                case 6:
                    return 1f - Mathf.Sqrt(1f - t * t);
                case 7:
                    return 1f - OutBounce(1f - t);
                case 8:
                    return 2.70158f * t * t * t - 1.70158f * t * t;
                case 9:
                    return t <= 0f || t >= 1f ? t : -Mathf.Pow(2f, 10f * t - 10f) * Mathf.Sin((10f * t - 10.75f) * 2f * Mathf.PI / 3f);
                default:
                    // Families 0 to 3 are t² to t⁵.
                    return Mathf.Pow(t, family + 2);
            }
        }

        private static float OutBounce(float t)
        {
            const float n = 7.5625f, d = 2.75f;
            if (t < 1f / d)
            {
                return n * t * t;
            }

            if (t < 2f / d)
            {
                return n * (t -= 1.5f / d) * t + 0.75f;
            }

            // (t -= …) runs before the right-hand t is read, so the product squares the shifted t;
            // t 1 gives 0.015625 + 0.984375 = 1.
            return t < 2.5f / d ? n * (t -= 2.25f / d) * t + 0.9375f : n * (t -= 2.625f / d) * t + 0.984375f;
        }
    }
}
