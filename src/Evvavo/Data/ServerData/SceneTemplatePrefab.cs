namespace Evvavo.Data.ServerData
{
    /// <summary>
    /// The environment a scene is built on, a bundle of its own like the library objects.
    /// </summary>
    public class SceneTemplatePrefab
    {
        public int Id;
        public I18n Name;
        public bool LinuxReady = true;

        public string GetLocalizedName() => Name?.en;
    }
}
