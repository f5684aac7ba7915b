// Stand-in of Unity's Animator: keeps the triggers set on it; nothing is animated.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        private readonly HashSet<int> _triggers = new HashSet<int>();

        public static int StringToHash(string name) => name.GetHashCode();

        public void SetTrigger(int id) => _triggers.Add(id);
    }
}
