/*
 * Switches a set of colliders between trigger and solid together through one property. The getter
 * reads only the first collider and reports true when the array is null or empty, while the setter
 * writes every collider and does nothing when the array is null.
 */
using UnityEngine;

namespace Evvavo.Types.EvvavoModel_cc40f198fdd24b7c94cac1455df48feb
{
    public class PlaceholderColliders : MonoBehaviour
    {
        [SerializeField] private Collider[] Colliders;
        
        public bool IsTrigger
        {
            get
            {
                if (Colliders == null || Colliders.Length == 0)
                {
                    return true;
                }

                return Colliders[0].isTrigger;
            }

            set
            {
                if (Colliders == null)
                {
                    return;
                }

                foreach (var collider in Colliders)
                {
                    collider.isTrigger = value;
                }
            }
        }
    }
}
