// Stand-in of Unity's Light: intensity and range as set (nothing is lit).
namespace UnityEngine
{
    public class Light : Behaviour
    {
        public float intensity { get; set; } = 1f;

        public float range { get; set; } = 10f;
    }
}
