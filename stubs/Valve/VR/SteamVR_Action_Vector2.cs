// Stand-in of SteamVR's SteamVR_Action_Vector2: an input action (no device is read).
namespace Valve.VR
{
    public class SteamVR_Action_Vector2 : SteamVR_Action, ISteamVR_Action_In
    {
    }
}
