/*
 * Serializable texture and pivot pair that CursorChanger passes to Cursor.SetCursor.
 */
using System;
using UnityEngine;


namespace Evvavo.DesktopEditor
{
    [Serializable]
    public class CursorData
    {
        public Texture2D Texture;
        public Vector2 Pivot;
    }
}
