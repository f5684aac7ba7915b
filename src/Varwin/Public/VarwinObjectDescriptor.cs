using System.Collections.Generic;
using UnityEngine;

namespace Varwin.Public
{
    /// <summary>
    /// Sits on the root of an object's prefab: the type it is and the named components its
    /// wrapper reaches.
    /// </summary>
    public class VarwinObjectDescriptor : MonoBehaviour
    {
        public string Name;
        public string Guid;
        public string RootGuid;
        public List<ComponentReference> Components = new List<ComponentReference>();
    }
}
