using System;

namespace Valve.VR.Example
{
    /// <summary>
    /// Reads the default action set of the generated SteamVR_Actions before anything else touches
    /// the input system, and prints each of its actions: kind and path.
    /// </summary>
    public static class SteamVrActions
    {
        public static int Main()
        {
            SteamVR_Input_ActionSet_default set = SteamVR_Actions._default;
            Console.WriteLine($"{set.fullPath}: {set.allActions.Length} actions");
            foreach (SteamVR_Action action in set.allActions)
            {
                Console.WriteLine($"  {action.GetType().Name.Substring("SteamVR_Action_".Length)} {action.fullPath}");
            }

            return 0;
        }
    }
}
