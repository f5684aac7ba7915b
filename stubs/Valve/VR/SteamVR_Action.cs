// Stand-in of SteamVR's SteamVR_Action: an input or output action named by its path in the action manifest.
namespace Valve.VR
{
    public abstract class SteamVR_Action
    {
        public string fullPath { get; private set; }

        public static CreateType Create<CreateType>(string newActionPath) where CreateType : SteamVR_Action, new()
        {
            return new CreateType { fullPath = newActionPath };
        }

        /// <summary>A new handle on the same action: it shares the path.</summary>
        public CreateType GetCopy<CreateType>() where CreateType : SteamVR_Action, new()
        {
            return new CreateType { fullPath = fullPath };
        }
    }
}
