/*
 * Wraps a Unity game object, caching its descriptor component and a VarwinObject found beneath it.
 */
using UnityEngine;
using Varwin;
using Varwin.Public;

namespace Varwin.Types.SMBldHouseRoomRound01_4cf99fad185640c193f1dcad78fa0063
{
    public class SMBldHouseRoomRound01Wrapper : Wrapper
    {
        /// <summary>
        /// Passing true also searches inactive children.
        /// </summary>
        public SMBldHouseRoomRound01Wrapper(GameObject gameObject) : base(gameObject) { VarwinObjectDescriptor = gameObject.GetComponent<VarwinObjectDescriptor>();VarwinObject_0 = VarwinObjectDescriptor.GetComponentInChildren<VarwinObject>(true);}

    }


}
