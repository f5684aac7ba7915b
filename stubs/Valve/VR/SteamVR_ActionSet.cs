// Stand-in of SteamVR's SteamVR_ActionSet: a named group of actions.
using System.Collections.Generic;

namespace Valve.VR
{
    public class SteamVR_ActionSet
    {
        internal List<SteamVR_Action> actions = new List<SteamVR_Action>();

        public string fullPath { get; private set; }

        /// <summary>The set's actions, filled when SteamVR_Input finishes its pre-initialisation.</summary>
        public SteamVR_Action[] allActions => actions.ToArray();

        public static CreateType Create<CreateType>(string newSetPath) where CreateType : SteamVR_ActionSet, new()
        {
            return new CreateType { fullPath = newSetPath };
        }

        /// <summary>A new handle on the same set: it shares the path and the actions.</summary>
        public CreateType GetCopy<CreateType>() where CreateType : SteamVR_ActionSet, new()
        {
            return new CreateType { fullPath = fullPath, actions = actions };
        }
    }
}
