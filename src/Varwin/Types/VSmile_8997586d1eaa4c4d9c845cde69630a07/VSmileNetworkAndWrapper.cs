/*
 * Connects a VSmile component to networking and to visual logic. On the server, NetworkVSmile
 * compares the component's smile state each physics step with the last state it saw, and sends any
 * change to clients through SetSmileStateClientRpc. VSmileWrapper finds the VSmile, network and
 * descriptor components on a game object and registers the SmileState values under full-name keys.
 * It checks dynamic arguments before passing them on to the VSmile's check and set methods.
 */
using System.Collections;
using System.Linq;
using Unity.Netcode;
using UnityEngine;
using Varwin;
using Varwin.Public;
using Varwin.PublicAPI;

namespace Varwin.Types.VSmile_8997586d1eaa4c4d9c845cde69630a07
{
    ///<summary> Smile NetworkVSmile</summary>
    public partial class NetworkVSmile : NetworkBehaviour
    {
        /// <summary>
        /// Last state sent to clients. FixedUpdate compares against it to detect a change.
        /// </summary>
        private VSmile.SmileState _smileState;

        private VSmile _targetBehaviour;

        public override void OnNetworkSpawn()
        {
            _targetBehaviour = GetComponent<VSmile>();
            // Seeding from the current state means the state at spawn sends no RPC; only later
            // changes do.
            _smileState = _targetBehaviour.CurrentSmileState;
        }

        private void FixedUpdate()
        {
            // Only the server detects changes and broadcasts them; clients return here.
            if (IsServer == false)
            {
                return;
            }

            if (_smileState != _targetBehaviour.CurrentSmileState)
            {
                // The cache is updated before the RPC, so a change such as Neutral to Happy is
                // sent once and not again on the next step.
                _smileState = _targetBehaviour.CurrentSmileState;
                SetSmileStateClientRpc(_smileState);
            }
        }
    }

    ///<summary> Smile</summary>
    public class VSmileWrapper : Wrapper
    {
        public readonly VarwinObjectDescriptor VarwinObjectDescriptor;
        public readonly VSmile VSmile_0bc09c64;
        public readonly NetworkVSmile NetworkSmileComponent;
        public readonly NetworkObject NetworkRootObject;
        public VSmileWrapper(GameObject gameObject) : base(gameObject)
        {
            VarwinObjectDescriptor voDescriptor = gameObject.GetComponent<VarwinObjectDescriptor>();
            VarwinObjectDescriptor = voDescriptor;
            VSmile_0bc09c64 = (VSmile)voDescriptor.GetComponentInChildren<VarwinObject>(true);
            // If no component named "NetworkVSmile_0" exists, the null-conditional makes this
            // field null.
            NetworkSmileComponent = (NetworkVSmile) voDescriptor.Components.FirstOrDefault(x => x.Name == "NetworkVSmile_0")?.Component;
            NetworkRootObject = (NetworkObject) voDescriptor.Components.FirstOrDefault(x => x.Name == "NetworkObject_0")?.Component;
            // These keys let a dynamic value lookup map a full enum name to its SmileState value.
            DynamicValueDictionary.Set("Varwin.Types.VSmile_8997586d1eaa4c4d9c845cde69630a07.VSmile.SmileState.Happy", VSmile.SmileState.Happy);
            DynamicValueDictionary.Set("Varwin.Types.VSmile_8997586d1eaa4c4d9c845cde69630a07.VSmile.SmileState.Neutral", VSmile.SmileState.Neutral);
            DynamicValueDictionary.Set("Varwin.Types.VSmile_8997586d1eaa4c4d9c845cde69630a07.VSmile.SmileState.Sad", VSmile.SmileState.Sad);
            DynamicValueDictionary.Set("Varwin.Types.VSmile_8997586d1eaa4c4d9c845cde69630a07.VSmile.SmileState.None", VSmile.SmileState.None);
        }

		/// <param name="state">state</param>
		/// <returns>Результат</returns>
		[ArgsFormat(en:"is {%}", zh:"為{%}", ko:"{%}입니다", ru:"{%} в данный момент")]
		[Checker(en:"", zh:"", ko:"", ru:"")]
		public bool CheckSmileState([SourceTypeContainer(typeof(VSmile.SmileState)), UseValueList("SmileState")] dynamic state)
		{
		    if (!Validation.ValidateAndConvert(state, typeof(VSmile.SmileState), out dynamic converted_state))
		    {
		        Debug.LogError(TypeValidationUtils.GetMethodValidateError(this, state, nameof(CheckSmileState), 0));
		        // When the argument can't be converted, the error is logged and the check returns
		        // false.
		        return default;
		    }
		
			return DebugUtils.ExecuteFunctionWithTryCatch<bool>(() => { return VSmile_0bc09c64.CheckSmileState((VSmile.SmileState) converted_state); }, VarwinObjectDescriptor.gameObject);
		}
		
		/// <param name="state">state</param>
		[Action(en:"set mood to", zh:"設定心情程度", ru:"Задать настроение")]
		public IEnumerator SetSmileState([SourceTypeContainer(typeof(VSmile.SmileState)), UseValueList("SmileState")] dynamic state)
		{
		    if (!Validation.ValidateAndConvert(state, typeof(VSmile.SmileState), out dynamic converted_state))
		    {
		        Debug.LogError(TypeValidationUtils.GetMethodValidateError(this, state, nameof(SetSmileState), 0));
		        yield break;
		    }
		
			// Yielding the wrapped coroutine makes the caller wait until SetSmileState finishes.
			yield return DebugUtils.StartCoroutineWithTryCatch(VSmile_0bc09c64.SetSmileState((VSmile.SmileState) converted_state), VarwinObjectDescriptor.gameObject);
		}
	}
}
