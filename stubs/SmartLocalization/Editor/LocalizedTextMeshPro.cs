// Stand-in of the SmartLocalization plug-in's LocalizedTextMeshPro: the key of the text it shows.
using UnityEngine;

namespace SmartLocalization.Editor
{
    public class LocalizedTextMeshPro : MonoBehaviour
    {
        public string localizedKey;
    }
}
