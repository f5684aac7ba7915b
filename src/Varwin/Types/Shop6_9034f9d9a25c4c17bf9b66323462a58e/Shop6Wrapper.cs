/*
 * Exposes a scene object's enabled, active, grab, use and touch switches by forwarding each
 * property read and write to one VarwinObject component. The constructor looks that component up
 * once, so every property relies on the lookup having found it.
 */
using UnityEngine;
using Varwin.Public;
using Varwin;
namespace Varwin.Types.Shop6_9034f9d9a25c4c17bf9b66323462a58e
{
    public class Shop6Wrapper : Wrapper
    {

    	public Shop6Wrapper(GameObject gameObject) : base(gameObject) 
    	{
            VarwinObjectDescriptor = gameObject.GetComponent<VarwinObjectDescriptor>();
            // Passing true also searches inactive children, so the component is found even when
            // its object starts disabled; the first match is used.
            VarwinObject_0 = VarwinObjectDescriptor.GetComponentInChildren<VarwinObject>(true);
        }

		public bool IsObjectEnabled
		{
            get => VarwinObject_0.IsObjectEnabled;
            set => VarwinObject_0.IsObjectEnabled = value;
		}
		
        public bool IsObjectActive
        {
            get => VarwinObject_0.IsObjectActive;
            set => VarwinObject_0.IsObjectActive = value;
        }

		public bool GrabEnabled
		{
            get => VarwinObject_0.GrabEnabled;
            set => VarwinObject_0.GrabEnabled = value;
		}

		public bool UseEnabled
		{
            get => VarwinObject_0.UseEnabled;
            set => VarwinObject_0.UseEnabled = value;
		}

		public bool TouchEnabled
		{
            get => VarwinObject_0.TouchEnabled;
            set => VarwinObject_0.TouchEnabled = value;
		}

    }
}
