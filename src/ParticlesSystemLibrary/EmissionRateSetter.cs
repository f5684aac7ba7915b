using UnityEngine;

namespace ParticlesSystemLibrary
{
    /// <summary>The particle library's component that an effect carries; object types only look it up by descriptor name.</summary>
    public class EmissionRateSetter : MonoBehaviour
    {
    }
}
