/*
 * The logic's side of the player. The constructor finds the Player, PointerSettings and
 * HandsController components through the prefab's descriptor and registers every value of Player's
 * three enums in DynamicValueDictionary. Setters typed object pass their value through Set, which
 * converts it to the expected type and then either applies it to Player or HandsController fields
 * or logs an error; the teleports, rotation and forced drops act on Player's transform and hands
 * at once.
 */
using System;
using System.Collections;
using System.Linq;
using UnityEngine;
using Varwin.Public;

namespace Varwin.Types.Player_02ee52372e1f4808989462dffbeee1a2
{
    /// <summary>The player as the logic reaches it (object 2): permissions, teleports, hands.</summary>
    public partial class PlayerWrapper
    {
        public readonly VarwinObjectDescriptor VarwinObjectDescriptor;
        public readonly Player Player_0;
        public readonly PointerSettings PointerSettings_0;
        public readonly HandsController HandsController_1;

        public PlayerWrapper(GameObject gameObject) : base(gameObject)
        {
            VarwinObjectDescriptor = gameObject.GetComponent<VarwinObjectDescriptor>();
            // The first VarwinObject below the descriptor, inactive ones included, is taken as the
            // Player; any other type makes this cast throw.
            Player_0 = (Player) VarwinObjectDescriptor.GetComponentInChildren<VarwinObject>(true);
            // Components are found by their descriptor name; a name that is not there leaves the
            // field null.
            PointerSettings_0 = (PointerSettings) VarwinObjectDescriptor.Components.FirstOrDefault(x => x.Name == "PointerSettings_0")?.Component;
            HandsController_1 = (HandsController) VarwinObjectDescriptor.Components.FirstOrDefault(x => x.Name == "HandsController_1")?.Component;
            foreach (Type type in new[] { typeof(Player.Gravity), typeof(Player.AllowedStates), typeof(Player.RotationTypes) })
            {
                foreach (object value in Enum.GetValues(type))
                {
                    // Keys use dots for nesting: the GravityOn value of Player+Gravity becomes
                    // "Varwin.Types.Player_02ee52372e1f4808989462dffbeee1a2.Player.Gravity.GravityOn".
                    DynamicValueDictionary.Set($"{type.FullName.Replace('+', '.')}.{value}", value);
                }
            }
        }

        public object IsWasdMovementAllowed
        {
            // Allowed sets the flag true and Prohibited sets it false; a value that does not
            // convert to AllowedStates is logged and changes nothing.
            set => Set<Player.AllowedStates>(value, nameof(IsWasdMovementAllowed), state => Player_0.WasdMovementAllowed = state == Player.AllowedStates.Allowed);
        }

        public object IsTeleportationAllowed
        {
            set => Set<Player.AllowedStates>(value, nameof(IsTeleportationAllowed), state => Player_0.TeleportationAllowed = state == Player.AllowedStates.Allowed);
        }

        public object IsMouseLookEnabled
        {
            set => Set<Player.AllowedStates>(value, nameof(IsMouseLookEnabled), state => Player_0.MouseLookEnabled = state == Player.AllowedStates.Allowed);
        }

        public object ObjectInteraction
        {
            set => Set<Player.AllowedStates>(value, nameof(ObjectInteraction), state => Player_0.ObjectInteractionAllowed = state == Player.AllowedStates.Allowed);
        }

        public bool IsArcIsHiddenOnDisabledTeleport
        {
            set => Player_0.ArcHiddenOnDisabledTeleport = value;
        }

        public object GravitySetter
        {
            set => Set<Player.Gravity>(value, nameof(GravitySetter), gravity => Player_0.GravityState = gravity);
        }

        /// <summary>
        /// The Player root's own Euler angles, in degrees.
        /// </summary>
        public Vector3 HeadRotation => Player_0.transform.eulerAngles;

        public object HandsController_1_SetRadius
        {
            set => Set<float>(value, nameof(HandsController_1_SetRadius), radius => HandsController_1.Radius = radius);
        }

        public void TeleportToObject(Wrapper target) => TeleportToVector(target.GetGameObject().transform.position);

        public void TeleportToVector(Vector3 position) => Player_0.transform.position = position;

        /// <summary>
        /// StartPosition is where Player stood in Awake.
        /// </summary>
        public void TeleportToStartPosition() => TeleportToVector(Player_0.StartPosition);

        /// <summary>Turns the player about the vertical to face the object.</summary>
        public void RotateTo(object rotationType, Wrapper target)
        {
            Vector3 to = target.GetGameObject().transform.position - Player_0.transform.position;
            // Only the horizontal direction counts: a target one unit along +x gives Atan2(1, 0) =
            // 90 degrees of yaw, and a target straight above or below gives 0, facing +z.
            Player_0.transform.rotation = Quaternion.Euler(0, Mathf.Atan2(to.x, to.z) * Mathf.Rad2Deg, 0);
        }

        public IEnumerator ForceDropObjectInLeftHand()
        {
            // Runs at once and ends without waiting a frame.
            Player_0.Drop(true);
            yield break;
        }

        public IEnumerator ForceDropObjectInRightHand()
        {
            Player_0.Drop(false);
            yield break;
        }

        /// <summary>Applies a value from the logic when it fits the type, else logs it.</summary>
        private void Set<T>(object value, string property, Action<T> apply)
        {
            if (Validation.ValidateAndConvert(value, typeof(T), out object converted))
            {
                // On success converted holds a T, which the cast unboxes before apply runs.
                apply((T) converted);
            }
            else
            {
                Debug.LogError(TypeValidationUtils.GetSetterValidateError(this, value, property));
            }
        }
    }
}
