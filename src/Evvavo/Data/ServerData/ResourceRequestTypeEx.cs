/*
 * Maps each type a resource property can have, the Unity asset types and their on-demand
 * counterparts, to the kind of library resource it takes; textures and sprites both take images.
 */
using System;
using System.Collections.Generic;
using Evvavo.Types;
using UnityEngine;

namespace Evvavo.Data.ServerData
{
    /// <summary>
    /// A type missing from the keys has no entry, so the indexer throws for it and TryGetValue
    /// returns false.
    /// </summary>
    public static class ResourceRequestTypeEx
    {
        /// <summary>
        /// The kind of library resource a resource property type takes.
        /// </summary>
        public static readonly Dictionary<Type, ResourceRequestType> TypeToRequestType = new Dictionary<Type, ResourceRequestType>
        {
            { typeof(Texture), ResourceRequestType.Image },
            { typeof(TextureOnDemand), ResourceRequestType.Image },
            { typeof(Sprite), ResourceRequestType.Image },
            { typeof(SpriteOnDemand), ResourceRequestType.Image },
            { typeof(GameObject), ResourceRequestType.Object3d },
            { typeof(AudioClip), ResourceRequestType.Audio },
            { typeof(AudioClipOnDemand), ResourceRequestType.Audio },
            { typeof(EvvavoVideoClip), ResourceRequestType.Video },
            { typeof(VideoOnDemand), ResourceRequestType.Video }
        };
    }
}
