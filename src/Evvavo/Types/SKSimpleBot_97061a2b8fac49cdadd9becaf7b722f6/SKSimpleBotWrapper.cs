/*
 * Binds one SKSimpleBot object to typed fields for scene logic. The constructor reads the root's
 * VarwinObjectDescriptor, takes the first VarwinObject below it as the bot, and looks up its
 * network components by their descriptor names.
 */
using System.Linq;
using Unity.Netcode;
using UnityEngine;
using Varwin;
using Varwin.Public;

namespace Evvavo.Types.SKSimpleBot_97061a2b8fac49cdadd9becaf7b722f6
{
    /// <summary>The SKSimpleBot object as scene logic sees it: its named components.</summary>
    public class SKSimpleBotWrapper : Wrapper
    {
        public readonly SKSimpleBot SKSimpleBot_0;
        public readonly SKSimpleBotNetwork SKSimpleBotNetwork_0;
        public readonly NetworkObject NetworkObject_0;

        public SKSimpleBotWrapper(GameObject gameObject) : base(gameObject)
        {
            VarwinObjectDescriptor = gameObject.GetComponent<VarwinObjectDescriptor>();
            // Searches inactive children too; the hard cast throws if the first VarwinObject found
            // is of another type.
            SKSimpleBot_0 = (SKSimpleBot)VarwinObjectDescriptor.GetComponentInChildren<VarwinObject>(true);
            // No entry with this name leaves the field null.
            SKSimpleBotNetwork_0 = (SKSimpleBotNetwork)VarwinObjectDescriptor.Components.FirstOrDefault(x => x.Name == "SKSimpleBotNetwork_0")?.Component;
            NetworkObject_0 = (NetworkObject)VarwinObjectDescriptor.Components.FirstOrDefault(x => x.Name == "NetworkObject_0")?.Component;
        }
    }
}
