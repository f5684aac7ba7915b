namespace Evvavo.Data
{
    /// <summary>
    /// A library object the project holds, with the assets loaded for it.
    /// </summary>
    public class ObjectInfo
    {
        public PrefabObject PrefabObject;
        public AssetContainer AssetContainer;
    }
}
