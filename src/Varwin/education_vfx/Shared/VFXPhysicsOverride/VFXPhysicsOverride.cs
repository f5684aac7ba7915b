using UnityEngine;

namespace Varwin.education_vfx.Shared.VFXPhysicsOverride
{
    /// <summary>The shared effects' physics component an effect carries; object types only look it up by descriptor name.</summary>
    public class VFXPhysicsOverride : MonoBehaviour
    {
    }
}
