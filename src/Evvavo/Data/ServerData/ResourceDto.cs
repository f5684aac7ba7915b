namespace Evvavo.Data.ServerData
{
    /// <summary>
    /// A resource of the library; Format is its MIME type, Preview the path of its preview image
    /// on the backend.
    /// </summary>
    public class ResourceDto
    {
        public int Id;
        public string Guid;
        public I18n Name;
        public string Format;
        public string Preview;

        public string GetLocalizedName() => Name.LocalizedString();

        public bool IsPicture() => Is("image");

        public bool IsModel() => Is("model");

        public bool IsAudio() => Is("audio");

        public bool IsVideo() => Is("video");

        public bool IsText() => Is("text");

        private bool Is(string kind) => Format != null && Format.StartsWith(kind + "/");
    }
}
