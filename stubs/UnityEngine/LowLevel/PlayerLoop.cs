// Stand-in of Unity's PlayerLoop: the current loop; the systems under EarlyUpdate run at the frame loop's EarlyUpdate.
using System;

namespace UnityEngine.LowLevel
{
    public static class PlayerLoop
    {
        private static PlayerLoopSystem s_current = new PlayerLoopSystem
        {
            subSystemList = new[] { new PlayerLoopSystem { type = typeof(global::UnityEngine.PlayerLoop.EarlyUpdate) } }
        };

        static PlayerLoop()
        {
            PlayerLoopRunner.EarlyUpdate += () => Run(s_current.subSystemList, false);
        }

        /// <summary>A copy: changes to its system list take effect through SetPlayerLoop.</summary>
        public static PlayerLoopSystem GetCurrentPlayerLoop()
        {
            PlayerLoopSystem loop = s_current;
            loop.subSystemList = (PlayerLoopSystem[])loop.subSystemList?.Clone();
            return loop;
        }

        public static void SetPlayerLoop(PlayerLoopSystem loop) => s_current = loop;

        private static void Run(PlayerLoopSystem[] systems, bool early)
        {
            foreach (PlayerLoopSystem system in systems ?? Array.Empty<PlayerLoopSystem>())
            {
                bool run = early || system.type == typeof(global::UnityEngine.PlayerLoop.EarlyUpdate);
                if (run)
                {
                    system.updateDelegate?.Invoke();
                }

                Run(system.subSystemList, run);
            }
        }
    }
}
