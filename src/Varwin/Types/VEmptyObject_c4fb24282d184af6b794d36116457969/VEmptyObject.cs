/*
 * Shows this empty object's sphere collider and model only in edit mode and hides both otherwise;
 * the wrapper collects the descriptor, this component and a network object from the same game
 * object.
 */
using UnityEngine;
using Varwin;
using Evvavo;
using System.Linq;
using Varwin.Public;
    namespace Varwin.Types.VEmptyObject_c4fb24282d184af6b794d36116457969
        {
        
    public class VEmptyObject : VarwinObject, ISwitchModeSubscriber
    {
        public GameObject Model;
        private SphereCollider _collider;

        public SphereCollider Collider
        {
            get
            {
                // The lookup result is cached; Unity's bool check treats a destroyed collider as
                // missing, so it is looked up again.
                if (!_collider)
                {
                    _collider = gameObject.GetComponent<SphereCollider>();
                }
                
                return _collider;
            }
        }
        
        public void OnSwitchMode(GameMode newMode, GameMode oldMode)
        {
            bool enabled = newMode == GameMode.Edit;

            Collider.enabled = enabled;
            Model.SetActive(enabled);
        }
        
        private void OnEnable()
        {
            // Only the model follows the mode here; the collider keeps whatever state OnSwitchMode
            // last set.
            Model.SetActive(ProjectData.GameMode == GameMode.Edit);
        }

    }

            public class VEmptyObjectWrapper : Wrapper
    {
        public readonly VarwinObjectDescriptor VarwinObjectDescriptor;
        public readonly VEmptyObject VEmptyObject_3122f1a3;
        public readonly Unity.Netcode.NetworkObject NetworkObject_0;

        public VEmptyObjectWrapper(GameObject gameObject) : base(gameObject)
        {
            VarwinObjectDescriptor = gameObject.GetComponent<VarwinObjectDescriptor>();
            
            // Inactive children are searched too; the cast throws if the first VarwinObject found
            // is another type.
            VEmptyObject_3122f1a3 = (VEmptyObject) VarwinObjectDescriptor.GetComponentInChildren<VarwinObject>(true);
            
            // Stays null when no component named "NetworkObject_0" is registered.
            NetworkObject_0 = (Unity.Netcode.NetworkObject) VarwinObjectDescriptor.Components.FirstOrDefault(x => x.Name == "NetworkObject_0")?.Component;
        }
    }

    }
