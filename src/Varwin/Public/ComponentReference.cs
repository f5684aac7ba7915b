using System;
using UnityEngine;

namespace Varwin.Public
{
    /// <summary>
    /// A component of an object's prefab under the name its wrapper looks it up by.
    /// </summary>
    [Serializable]
    public class ComponentReference
    {
        public string Name;
        public Component Component;

        public Type Type => Component ? Component.GetType() : null;
    }
}
