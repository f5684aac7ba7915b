using UnityEngine;

namespace Varwin.Types.Explosion_ee3b4daad4d8463c90035ad165c5eae7
{
    /// <summary>The editor's marker of the explosion; the wrapper only looks it up by descriptor name.</summary>
    public class ExplosionGizmo : MonoBehaviour
    {
    }
}
