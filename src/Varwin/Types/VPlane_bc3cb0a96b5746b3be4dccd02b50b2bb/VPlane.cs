/*
 * Wraps a plane object for scene use: VPlane adds nothing (its Start and Update are empty), and
 * VPlaneWrapper, built from a GameObject, looks up that object's descriptor, its VPlane component
 * and an optional network component, in that order.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Varwin.Public;
using Varwin;
using UnityEngine;
using UnityEngine.Events;

namespace Varwin.Types.VPlane_bc3cb0a96b5746b3be4dccd02b50b2bb
{
    public class VPlane : VarwinObject
    {
        private void Start()
        {
            
        }
        
        private void Update()
        {
            
        }
    }
    
    public class VPlaneWrapper : Wrapper
    {
        public static readonly Dictionary<string, object> DynamicCollections = new Dictionary<string, object>()
        {
        };
        
        public static readonly Dictionary<string, Type> DynamicEnumerations = new Dictionary<string, Type>()
        {
        };
        
        public readonly VarwinObjectDescriptor VarwinObjectDescriptor;
        
        public readonly Varwin.Types.VPlane_bc3cb0a96b5746b3be4dccd02b50b2bb.VPlane VPlane_0;
        
        public readonly Unity.Netcode.NetworkObject NetworkObject_0;
        
        public VPlaneWrapper(GameObject gameObject) : base(gameObject)
        {
            // The descriptor must exist, because the next two lookups go through it.
            this.VarwinObjectDescriptor = gameObject.GetComponent<Varwin.Public.VarwinObjectDescriptor>();
            // Passing true also searches inactive children, and a VarwinObject found there that is
            // not a VPlane fails the cast.
            this.VPlane_0 = ((Varwin.Types.VPlane_bc3cb0a96b5746b3be4dccd02b50b2bb.VPlane)(this.VarwinObjectDescriptor.GetComponentInChildren<Varwin.Public.VarwinObject>(true)));
            // Stays null when no component is named "NetworkObject_0", and with duplicate names
            // the first one wins.
            this.NetworkObject_0 = ((Unity.Netcode.NetworkObject)(this.VarwinObjectDescriptor.Components.FirstOrDefault(x => (x.Name == "NetworkObject_0"))?.Component));
        }
    }
}
