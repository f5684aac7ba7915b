// Stand-in of Unity's UnityEventBase: the listener list behind the UnityEvent kinds.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    [Serializable]
    public abstract class UnityEventBase
    {
        private readonly List<Delegate> m_Calls = new List<Delegate>();

        internal void Add(Delegate call) => m_Calls.Add(call);

        internal void Remove(Delegate call) => m_Calls.Remove(call);

        public void RemoveAllListeners() => m_Calls.Clear();

        internal Delegate[] Calls => m_Calls.ToArray();
    }
}
