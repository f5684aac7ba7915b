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

        /// <summary>
        /// A paid object, which the starter edition cannot place.
        /// </summary>
        public bool Paid;
        public bool Embedded;
        public string IconResource;
        public Package[] Packages = new Package[0];

        /// <summary>
        /// The cursor after the last page of library objects loaded.
        /// </summary>
        public static string EndCursor;

        public bool LinuxReady = true;

        public string GetLocalizedName() => Name?.en;
    }
}
