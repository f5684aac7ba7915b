using UnityEngine;
using Varwin.Core.Behaviours.ConstructorLib;
using Varwin.Public;

namespace Varwin.Types.Player_02ee52372e1f4808989462dffbeee1a2
{
    /// <summary>
    /// The player: what the logic allows it, the objects in its hands, and the use and grab of
    /// objects that the input system (here the start's typed lines) asks for.
    /// </summary>
    public class Player : VarwinObject
    {
        public enum Gravity
        {
            GravityOn,
            GravityOff
        }

        public enum AllowedStates
        {
            Allowed,
            Prohibited
        }

        public enum RotationTypes
        {
            ToObject
        }

        public bool WasdMovementAllowed = true;
        public bool TeleportationAllowed = true;
        public bool MouseLookEnabled = true;
        public bool ObjectInteractionAllowed = true;
        public bool ArcHiddenOnDisabledTeleport;
        public Gravity GravityState = Gravity.GravityOn;
        public Vector3 StartPosition;
        public Wrapper LeftHandObject;
        public Wrapper RightHandObject;

        /// <summary>The player's body: zones and triggers feel it, physics does not move it.</summary>
        private void Awake()
        {
            StartPosition = transform.position;
            gameObject.AddComponent<Rigidbody>().isKinematic = true;
        }

        /// <summary>Uses, stops using, grabs (into the right hand, which first drops what it holds) or drops an object (from the hand that holds it).</summary>
        public void Interact(string action, Wrapper target)
        {
            var interaction = target?.GetBehaviour<InteractionBehaviour>();
            if (!ObjectInteractionAllowed || !interaction)
            {
                return;
            }

            switch (action)
            {
                case "use":
                    interaction.Use(this);
                    break;
                case "unuse":
                    interaction.UnUse(this);
                    break;
                case "grab":
                    Drop(false);
                    RightHandObject = target;
                    interaction.Grab(this);
                    break;
                case "ungrab" when LeftHandObject == target || RightHandObject == target:
                    Drop(LeftHandObject == target);
                    break;
            }
        }

        public void Drop(bool leftHand)
        {
            Wrapper held = leftHand ? LeftHandObject : RightHandObject;
            if (leftHand)
            {
                LeftHandObject = null;
            }
            else
            {
                RightHandObject = null;
            }

            held?.GetBehaviour<InteractionBehaviour>().UnGrab(this);
        }
    }
}
