// Stand-in of Unity's AnimationCurve: keys sorted by time, evaluated linearly between them.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AnimationCurve
    {
        internal readonly List<Keyframe> Keys = new List<Keyframe>();

        public Keyframe[] keys => Keys.ToArray();

        public int length => Keys.Count;

        /// <summary>Adds a key in time order; returns its index, or -1 when a key has that time.</summary>
        public int AddKey(float time, float value)
        {
            int index = Keys.FindIndex(k => k.time >= time);
            if (index >= 0 && Keys[index].time == time)
                return -1;

            index = index < 0 ? Keys.Count : index;
            Keys.Insert(index, new Keyframe(time, value));
            return index;
        }

        public float Evaluate(float time)
        {
            if (Keys.Count == 0)
                return 0f;

            int next = Keys.FindIndex(k => k.time > time);
            if (next <= 0)
                return next == 0 ? Keys[0].value : Keys[Keys.Count - 1].value;

            Keyframe a = Keys[next - 1], b = Keys[next];
            return Mathf.Lerp(a.value, b.value, (time - a.time) / (b.time - a.time));
        }
    }
}
