// Stand-in of SteamVR's SteamVR_Input: the action arrays and the pre-initialisation the generated actions class runs.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace Valve.VR
{
    public static class SteamVR_Input
    {
        public static SteamVR_ActionSet[] actionSets;
        public static SteamVR_Action[] actions;
        public static ISteamVR_Action_In[] actionsIn;
        public static ISteamVR_Action_Out[] actionsOut;
        public static SteamVR_Action_Boolean[] actionsBoolean;
        public static SteamVR_Action_Single[] actionsSingle;
        public static SteamVR_Action_Vector2[] actionsVector2;
        public static SteamVR_Action_Vector3[] actionsVector3;
        public static SteamVR_Action_Pose[] actionsPose;
        public static SteamVR_Action_Skeleton[] actionsSkeleton;
        public static SteamVR_Action_Vibration[] actionsVibration;
        public static ISteamVR_Action_In[] actionsNonPoseNonSkeletonIn;

        private static readonly Dictionary<string, SteamVR_ActionSet> actionSetsByPath = new Dictionary<string, SteamVR_ActionSet>(StringComparer.OrdinalIgnoreCase);
        private static readonly Dictionary<string, SteamVR_Action> actionsByPath = new Dictionary<string, SteamVR_Action>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// As the engine's player does before any script runs, the generated
        /// Valve.VR.SteamVR_Actions.PreInitialize runs as soon as the engine and the assembly that
        /// holds it are loaded, so that the first use of either class finds the actions.
        /// </summary>
        [ModuleInitializer]
        internal static void PreInitializeOnLoad()
        {
            AppDomain.CurrentDomain.AssemblyLoad += (_, e) => PreInitialize(e.LoadedAssembly);
            Array.ForEach(AppDomain.CurrentDomain.GetAssemblies(), PreInitialize);
        }

        private static void PreInitialize(Assembly assembly)
        {
            if (actionSets == null)
            {
                assembly.GetType("Valve.VR.SteamVR_Actions")?.GetMethod("PreInitialize")?.Invoke(null, null);
            }
        }

        public static void PreinitializeActionSetDictionaries()
        {
            actionSetsByPath.Clear();
            foreach (SteamVR_ActionSet set in actionSets)
            {
                actionSetsByPath[set.fullPath] = set;
            }
        }

        public static void PreinitializeActionDictionaries()
        {
            actionsByPath.Clear();
            foreach (SteamVR_Action action in actions)
            {
                actionsByPath[action.fullPath] = action;
            }
        }

        /// <summary>Gives each set the actions whose path lies under it ("/actions/SET/in/NAME" or ".../out/NAME").</summary>
        public static void PreinitializeFinishActionSets()
        {
            foreach (SteamVR_ActionSet set in actionSetsByPath.Values)
            {
                set.actions.Clear();
            }

            foreach (SteamVR_Action action in actionsByPath.Values)
            {
                string setPath = action.fullPath.Substring(0, Math.Max(0, action.fullPath.LastIndexOf('/', action.fullPath.LastIndexOf('/') - 1)));
                if (actionSetsByPath.TryGetValue(setPath, out SteamVR_ActionSet set))
                {
                    set.actions.Add(action);
                }
            }
        }
    }
}
