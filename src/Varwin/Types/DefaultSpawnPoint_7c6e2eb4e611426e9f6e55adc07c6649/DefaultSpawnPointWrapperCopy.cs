/*
 * Looks up, once at construction, the object's descriptor, the descriptor entry registered as
 * "SpawnPoint_0", and the first VarwinObject under the descriptor, including inactive children,
 * and keeps them in read-only fields.
 */
using System.Linq;
using UnityEngine;

namespace Varwin.Types.DefaultSpawnPoint_7c6e2eb4e611426e9f6e55adc07c6649
{
    public class DefaultSpawnPointWrapper : Wrapper
    {
        public readonly Varwin.Public.VarwinObjectDescriptor VarwinObjectDescriptor;
        public readonly Varwin.Public.SpawnPoint SpawnPoint_0;
        public readonly Varwin.Public.VarwinObject VarwinObject_0;

        public DefaultSpawnPointWrapper(GameObject gameObject) : base(gameObject)
        {
            VarwinObjectDescriptor = gameObject.GetComponent<Varwin.Public.VarwinObjectDescriptor>();
            // When no entry has this name, the null-conditional leaves the field null, but an
            // entry whose component isn't a SpawnPoint makes the cast throw.
            SpawnPoint_0 = (Varwin.Public.SpawnPoint)VarwinObjectDescriptor.Components.FirstOrDefault(x => x.Name == "SpawnPoint_0")?.Component;
            VarwinObject_0 = VarwinObjectDescriptor.GetComponentInChildren<Varwin.Public.VarwinObject>(true);
        }
    }
}
