// Stand-in of SteamVR's ISteamVR_Action_Out: the mark of an output action.
namespace Valve.VR
{
    public interface ISteamVR_Action_Out
    {
    }
}
