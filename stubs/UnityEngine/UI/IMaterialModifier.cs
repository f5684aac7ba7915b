// Stand-in of Unity's UnityEngine.UI.IMaterialModifier.
namespace UnityEngine.UI
{
    public interface IMaterialModifier
    {
        Material GetModifiedMaterial(Material baseMaterial);
    }
}
