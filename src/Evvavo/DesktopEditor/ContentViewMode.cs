namespace Evvavo.DesktopEditor
{
    /// <summary>
    /// How a library panel shows its items; Tile and Grid are other spellings of Tiles.
    /// </summary>
    public enum ContentViewMode
    {
        Tiles,
        List,
        Tile = Tiles,
        Grid = Tiles
    }
}
