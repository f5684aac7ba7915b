/*
 * Writes one intensity or range to every Light on the object and its children, so an object made
 * of several lights changes as one; each call replaces the lights' earlier values.
 */
using UnityEngine;

namespace Varwin.Core.Behaviours.ConstructorLib
{
    /// <summary>The intensity and range of the object's lights.</summary>
    public class LightBehaviour : VarwinBehaviour
    {
        public void ChangeIntensity(float intensity)
        {
            foreach (Light light in GetComponentsInChildren<Light>())
            {
                light.intensity = intensity;
            }
        }

        public void ChangeRange(float range)
        {
            foreach (Light light in GetComponentsInChildren<Light>())
            {
                light.range = range;
            }
        }
    }
}
