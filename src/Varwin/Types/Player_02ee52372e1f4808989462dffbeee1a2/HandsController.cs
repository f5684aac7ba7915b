using UnityEngine;

namespace Varwin.Types.Player_02ee52372e1f4808989462dffbeee1a2
{
    /// <summary>The player's hands: how far they reach for objects.</summary>
    public class HandsController : MonoBehaviour
    {
        public float Radius = 1f;
    }
}
