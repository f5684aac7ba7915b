/*
 * Wraps a GameObject for the platform, keeping its VarwinObjectDescriptor and the
 * TeleportAreaCustom component found under that descriptor as typed fields.
 */
using UnityEngine;
using Varwin.Public;

namespace Varwin.Types.TeleportAreaCustom_fbd3513bc58943f39f3cec54aba7821d
{
    public partial class TeleportAreaCustomWrapper : Wrapper
    {
        public Varwin.Types.TeleportAreaCustom_ec26d776b47344db92624e38f10dc51d.TeleportAreaCustom TeleportAreaCustom_0;
        public TeleportAreaCustomWrapper(GameObject gameObject) : base(gameObject)
        {
            VarwinObjectDescriptor = gameObject.GetComponent<VarwinObjectDescriptor>();
            // The search includes inactive children. The cast throws if the first VarwinObject
            // found is another type, and leaves the field null if none is found.
            TeleportAreaCustom_0 = (Varwin.Types.TeleportAreaCustom_ec26d776b47344db92624e38f10dc51d.TeleportAreaCustom) VarwinObjectDescriptor.
            GetComponentInChildren<Varwin.Public.VarwinObject>(true);
        }
    }
}
