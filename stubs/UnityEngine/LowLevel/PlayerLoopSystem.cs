// Stand-in of Unity's PlayerLoopSystem: one system of the player loop, its update delegate and its subsystems.
using System;

namespace UnityEngine.LowLevel
{
    public struct PlayerLoopSystem
    {
        public Type type;
        public PlayerLoopSystem[] subSystemList;
        public UpdateFunction updateDelegate;

        public delegate void UpdateFunction();
    }
}
