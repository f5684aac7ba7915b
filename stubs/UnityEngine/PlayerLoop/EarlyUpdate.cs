// Stand-in of Unity's EarlyUpdate player-loop phase (a marker type).
namespace UnityEngine.PlayerLoop
{
    public struct EarlyUpdate
    {
    }
}
