using UnityEngine;

namespace Evvavo.Data
{
    /// <summary>
    /// The loaded assets of a library object. The types' art is missing, so no main asset is
    /// loaded: the spawner builds a placeholder prefab instead.
    /// </summary>
    public class AssetContainer
    {
        public GameObject MainAsset;

        public GameObject GetMainAsset() => MainAsset;
    }
}
