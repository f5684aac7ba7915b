// Stand-in of Unity's UnityEngine.UI.ContentSizeFitter.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class ContentSizeFitter : UIBehaviour
    {
    }
}
