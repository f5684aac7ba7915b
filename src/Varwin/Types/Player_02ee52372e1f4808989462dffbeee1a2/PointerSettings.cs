using UnityEngine;

namespace Varwin.Types.Player_02ee52372e1f4808989462dffbeee1a2
{
    /// <summary>The look of the player's pointer beam (nothing is drawn).</summary>
    public class PointerSettings : MonoBehaviour
    {
        public float PointerLenght = 3f;
        public bool AlwaysDrawRay;
        public float BeginWidth = 0.01f;
        public float EndWidth = 0.01f;
        public Color BeginColor = Color.white;
        public Color EndColor = Color.white;
    }
}
