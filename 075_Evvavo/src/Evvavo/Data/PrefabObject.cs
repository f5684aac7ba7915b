namespace Evvavo.Data
{
    /// <summary>
    /// An object type of the project's library: the type's namespace and class name tell the
    /// spawner which wrapper and components it has.
    /// </summary>
    public class PrefabObject
    {
        public int Id;
        public string Guid;
        public string RootGuid;
        public I18n Name;
        public string Type;
    }
}
