// Stand-in of SteamVR's ISteamVR_Action_In: the mark of an input action.
namespace Valve.VR
{
    public interface ISteamVR_Action_In
    {
    }
}
