// Stand-in of Unity's AnimationClip (legacy): the curves set on it, sampled onto a hierarchy.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class AnimationClip : Object
    {
        private readonly List<(string path, Type type, string property, AnimationCurve curve)> _curves = new();

        public bool legacy { get; set; }

        /// <summary>The time of the last key of any curve.</summary>
        public float length => _curves.Select(c => c.curve.length == 0 ? 0f : c.curve.Keys[^1].time).DefaultIfEmpty().Max();

        public void SetCurve(string relativePath, Type type, string propertyName, AnimationCurve curve)
        {
            _curves.RemoveAll(c => c.path == relativePath && c.type == type && c.property == propertyName);
            if (curve != null)
                _curves.Add((relativePath, type, propertyName, curve));
        }

        /// <summary>Negates rotation keys whose quaternion points away from the one before.</summary>
        public void EnsureQuaternionContinuity()
        {
            foreach (var group in _curves.Where(c => c.property.StartsWith("localRotation.")).GroupBy(c => c.path))
            {
                var keys = group.Select(c => c.curve.Keys).ToList();
                if (keys.Count != 4 || keys.Any(k => k.Count != keys[0].Count))
                    continue;

                for (int i = 1; i < keys[0].Count; i++)
                {
                    if (keys.Sum(k => k[i].value * k[i - 1].value) < 0f)
                        keys.ForEach(k => k[i] = new Keyframe(k[i].time, -k[i].value));
                }
            }
        }

        /// <summary>Sets the Transform properties under go that the curves name to their values at time.</summary>
        public void SampleAnimation(GameObject go, float time)
        {
            var values = new Dictionary<(Transform target, string property), Vector4>();
            // Only Transform curves on localPosition, localRotation and localScale are applied;
            // Unity's SampleAnimation also sets animated properties of other components.
            foreach (var c in _curves.Where(c => c.type == typeof(Transform)))
            {
                var target = c.path.Length == 0 ? go.transform : go.transform.Find(c.path);
                if (!target)
                    continue;

                var key = (target, c.property.Substring(0, c.property.Length - 2));
                if (!values.TryGetValue(key, out var value))
                {
                    var q = target.localRotation;
                    value = key.Item2 == "localRotation" ? new Vector4(q.x, q.y, q.z, q.w) : key.Item2 == "localPosition" ? target.localPosition : target.localScale;
                }

                value["xyzw".IndexOf(c.property[^1])] = c.curve.Evaluate(time);
                values[key] = value;
            }

            foreach (var ((target, property), v) in values)
            {
                if (property == "localRotation")
                    target.localRotation = new Quaternion(v.x, v.y, v.z, v.w);
                else if (property == "localPosition")
                    target.localPosition = v;
                else if (property == "localScale")
                    target.localScale = v;
            }
        }
    }
}
