/*
 * Colours every renderer on the object and its children. Reading renderer.material gives each
 * renderer its own material copy, so other objects sharing the original material keep their
 * colour.
 */
using UnityEngine;

namespace Varwin.Core.Behaviours.ConstructorLib
{
    /// <summary>The colour of the object's renderers.</summary>
    public class VisualizationBehaviour : VarwinBehaviour
    {
        public void ChangeObjectColor(Color color)
        {
            foreach (Renderer renderer in GetComponentsInChildren<Renderer>())
            {
                if (!renderer.sharedMaterial)
                {
                    renderer.sharedMaterial = new Material((Shader) null);
                }

                renderer.material.color = color;
            }
        }
    }
}
