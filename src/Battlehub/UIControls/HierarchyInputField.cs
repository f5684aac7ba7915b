using System;
using Evvavo;
using UnityEngine;

namespace Battlehub.UIControls
{
    /// <summary>
    /// The name input of the editor's hierarchy tree; tells others when it renamed an object.
    /// </summary>
    public class HierarchyInputField : MonoBehaviour
    {
        public static event Action<ObjectController> HierarchyObjectRenamed;
    }
}
