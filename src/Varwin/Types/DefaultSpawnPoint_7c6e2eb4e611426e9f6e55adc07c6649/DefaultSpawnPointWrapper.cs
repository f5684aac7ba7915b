/*
 * Wraps a Unity game object by looking up, once in the constructor, its object descriptor, the
 * spawn point registered under a fixed name and the first VarwinObject in its hierarchy.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Varwin.Public;

namespace Varwin.Types.DefaultSpawnPoint_7c6e2eb4e611426e9f6e55adc07c6649
{
    public class DefaultSpawnPointWrapper : Wrapper
    {
        public readonly VarwinObjectDescriptor VarwinObjectDescriptor;
        public readonly SpawnPoint SpawnPoint_0;
        public readonly VarwinObject VarwinObject_0;

        public DefaultSpawnPointWrapper(GameObject gameObject) : base(gameObject)
        {
            VarwinObjectDescriptor = gameObject.GetComponent<VarwinObjectDescriptor>();
            // A missing "SpawnPoint_0" entry leaves this field null, but a missing descriptor
            // makes this line throw.
            SpawnPoint_0 = (SpawnPoint) VarwinObjectDescriptor.Components.FirstOrDefault(x => x.Name == "SpawnPoint_0")?.Component;
            // Passing true also finds a VarwinObject on an inactive object, including the root
            // itself.
            VarwinObject_0 = VarwinObjectDescriptor.GetComponentInChildren<VarwinObject>(true);
        }

        /// <summary>
        /// Static, so every wrapper instance shares these two dictionaries.
        /// </summary>
        public static readonly Dictionary<string, object> DynamicCollections = new Dictionary<string, object>();
        public static readonly Dictionary<string, Type> DynamicEnumerations = new Dictionary<string, Type>();
    }
}
