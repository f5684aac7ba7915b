namespace Evvavo.Data.ServerData
{
    /// <summary>
    /// The kinds of library resources; the lower-case names and Model are other spellings in use.
    /// </summary>
    public enum ResourceRequestType
    {
        Image,
        Object3d,
        Audio,
        Video,
        image = Image,
        model = Object3d,
        Model = Object3d,
        audio = Audio,
        video = Video
    }
}
