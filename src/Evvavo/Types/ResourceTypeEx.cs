/*
 * Type tests used to decide which property types count as resources and which ones the inspector
 * can edit.
 */
using System;
using System.Collections;
using UnityEngine;

namespace Evvavo.Types
{
    public static class ResourceTypeEx
    {
        /// <summary>
        /// Matches exact types only, so a subclass such as Texture2D returns false, while the
        /// on-demand marker types count as resources.
        /// </summary>
        public static bool IsResource(this Type type) => type == typeof(Texture) || type == typeof(Sprite) || type == typeof(AudioClip) || type == typeof(TextAsset)
                                                        || type == typeof(GameObject) || type == typeof(EvvavoVideoClip) || type.IsInspectorResourceOnDemand();

        /// <summary>
        /// True only for the four on-demand marker classes.
        /// </summary>
        public static bool IsInspectorResourceOnDemand(this Type type) => type == typeof(TextureOnDemand) || type == typeof(SpriteOnDemand) || type == typeof(AudioClipOnDemand) || type == typeof(VideoOnDemand);

        /// <summary>
        /// The property types the inspector has a field for.
        /// </summary>
        public static bool IsInspectorType(this Type type) => type.IsPrimitive || type == typeof(decimal) || type == typeof(string) || type.IsEnum || type.IsResource()
                                                              || type == typeof(Color) || type == typeof(Vector2) || type == typeof(Vector2Int) || type == typeof(Vector3) || type == typeof(Vector3Int)
                                                              || typeof(IEnumerable).IsAssignableFrom(type);
    }
}
