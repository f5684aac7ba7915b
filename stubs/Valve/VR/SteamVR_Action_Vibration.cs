// Stand-in of SteamVR's SteamVR_Action_Vibration: the haptic output action (no device is driven).
namespace Valve.VR
{
    public class SteamVR_Action_Vibration : SteamVR_Action, ISteamVR_Action_Out
    {
    }
}
