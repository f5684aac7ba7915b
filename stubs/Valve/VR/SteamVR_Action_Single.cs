// Stand-in of SteamVR's SteamVR_Action_Single: an input action (no device is read).
namespace Valve.VR
{
    public class SteamVR_Action_Single : SteamVR_Action, ISteamVR_Action_In
    {
    }
}
