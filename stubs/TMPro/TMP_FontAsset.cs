// Stand-in of TextMeshPro's TMP_FontAsset: a font.
using UnityEngine;

namespace TMPro
{
    public class TMP_FontAsset : ScriptableObject
    {
    }
}
