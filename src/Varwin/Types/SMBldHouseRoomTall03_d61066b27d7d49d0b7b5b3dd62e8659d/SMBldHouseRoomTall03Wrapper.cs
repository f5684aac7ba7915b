/*
 * Wraps a scene object by finding its descriptor component and then the first VarwinObject under
 * that descriptor.
 */
using System;
using Varwin;
using Varwin.Public;
using UnityEngine;

namespace Varwin.Types.SMBldHouseRoomTall03_d61066b27d7d49d0b7b5b3dd62e8659d
{
      // ======================================================================
      // Object data wrapper class
      // ======================================================================
      public class SMBldHouseRoomTall03Wrapper : Wrapper
      {
          public SMBldHouseRoomTall03Wrapper(GameObject gameObject) : base(gameObject)
          {
              // The object must carry a VarwinObjectDescriptor, because the next step searches
              // from it.
              VarwinObjectDescriptor = gameObject.GetComponent<VarwinObjectDescriptor>();

              // Passing true also searches inactive children.
              VarwinObject_0 = VarwinObjectDescriptor.GetComponentInChildren<VarwinObject>(true);
          }
       }
}
