/*
 * Abstract ScriptableObject base for camera tools; ResetValues does nothing unless a subclass
 * overrides it.
 */
using UnityEngine;

namespace Evvavo.DesktopEditor.Tools
{
    public abstract class CameraTool : ScriptableObject
    {
        public virtual void ResetValues()
        {
            
        }
    }
}
