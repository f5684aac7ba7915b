/*
 * Scales the object, either at once or as a coroutine that interpolates from the scale at its
 * start to a target, one step a frame, then raises the finish event. Scaling by a factor fixes its
 * target when called and runs the same coroutine.
 */
using System;
using System.Collections;
using UnityEngine;

namespace Varwin.Core.Behaviours.ConstructorLib
{
    /// <summary>Scales the object, at once or over a time frame by frame.</summary>
    public class ScaleBehaviour : VarwinBehaviour
    {
        /// <summary>Raised when a scaling over time ends.</summary>
        public event Action<Wrapper> OnCommonScalingFinished;

        public void SetScale(Vector3 scale) => transform.localScale = scale;

        public IEnumerator ScaleUpToForTime(Vector3 scale, float time)
        {
            Vector3 start = transform.localScale;
            for (float elapsed = 0; elapsed < time; elapsed += Time.deltaTime)
            {
                transform.localScale = Vector3.Lerp(start, scale, elapsed / time);
                yield return null;
            }

            // The last step's fraction stays below 1, so the exact target is set here. A time of
            // zero or less skips the loop and jumps straight to it.
            transform.localScale = scale;
            OnCommonScalingFinished?.Invoke(Wrapper);
        }

        /// <summary>
        /// For example, scale (1,2,1) and factor 2 give the target (2,4,2).
        /// </summary>
        public IEnumerator ScaleByAFactorForTime(float factor, float time) => ScaleUpToForTime(transform.localScale * factor, time);
    }
}
