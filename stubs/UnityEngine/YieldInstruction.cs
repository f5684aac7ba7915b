// Stand-in of Unity's YieldInstruction: base of the engine's own yield instructions.
namespace UnityEngine
{
    public class YieldInstruction
    {
    }
}
