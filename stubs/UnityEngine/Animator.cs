// Stand-in of Unity's Animator: keeps the triggers set on it (no animation is played).
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        internal readonly HashSet<int> m_Triggers = new HashSet<int>();

        public static int StringToHash(string name)
        {
            int hash = 0;
            foreach (char c in name)
            {
                hash = hash * 31 + c;
            }

            return hash;
        }

        public void SetTrigger(int id) => m_Triggers.Add(id);
    }
}
