// Stand-in of Unity's Cursor: keeps the cursor image that was set.
namespace UnityEngine
{
    public static class Cursor
    {
        /// <summary>The texture last passed to SetCursor (null: the system cursor).</summary>
        public static Texture2D CurrentTexture { get; private set; }

        public static void SetCursor(Texture2D texture, Vector2 hotspot, CursorMode cursorMode) => CurrentTexture = texture;
    }
}
