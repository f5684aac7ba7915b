using UnityEngine;

namespace Varwin.Core.Behaviours.ConstructorLib
{
    /// <summary>The quest table's script as the logic names it: the flags it is asked about.</summary>
    public class TableScript : MonoBehaviour
    {
        public enum Flag
        {
            HAS_SCHEMA
        }
    }
}
