/*
 * Binds one EvvavoAudio object to typed fields for scene logic. The constructor reads the root's
 * VarwinObjectDescriptor, takes the first VarwinObject below it as the audio component, and looks
 * up the two network components by their descriptor names.
 */
using System.Linq;
using Unity.Netcode;
using UnityEngine;
using Varwin;
using Varwin.Public;

namespace Evvavo.Types.EvvavoAudio_5224d1b14af24efa86f01b8fcc1065c3
{
    /// <summary>The EvvavoAudio object as scene logic sees it: its named components.</summary>
    public class EvvavoAudioWrapper : Wrapper
    {
        public readonly EvvavoAudio EvvavoAudio_0;
        public readonly NetworkEvvavoAudio NetworkEvvavoAudio_0;
        public readonly NetworkObject NetworkObject_0;

        public EvvavoAudioWrapper(GameObject gameObject) : base(gameObject)
        {
            VarwinObjectDescriptor = gameObject.GetComponent<VarwinObjectDescriptor>();
            // Searches inactive children too; the hard cast throws if the first VarwinObject found
            // is of another type.
            EvvavoAudio_0 = (EvvavoAudio)VarwinObjectDescriptor.GetComponentInChildren<VarwinObject>(true);
            // No entry with this name leaves the field null.
            NetworkEvvavoAudio_0 = (NetworkEvvavoAudio)VarwinObjectDescriptor.Components.FirstOrDefault(x => x.Name == "NetworkEvvavoAudio_0")?.Component;
            NetworkObject_0 = (NetworkObject)VarwinObjectDescriptor.Components.FirstOrDefault(x => x.Name == "NetworkObject_0")?.Component;
        }
    }
}
