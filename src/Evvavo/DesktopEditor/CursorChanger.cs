/*
 * Chooses the mouse cursor from three sources in priority order. First comes a list of overriding
 * cursors, where the last entry wins. Next comes the Default cursor while the pointer is over UI,
 * and last a cursor tied to the current editor tool. The state is static, but the cursor assets
 * live on the Instance set in Awake, so the static calls do nothing until an instance exists.
 * While OnSpawn is true, override additions and removals are ignored. SetCursor skips the engine
 * call when the chosen cursor is already current.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Evvavo.DesktopEditor
{
    public class CursorChanger : MonoBehaviour
    {
        /// <summary>
        /// Ordered by priority: the last element is shown. A cursor appears at most once, because
        /// AddCursorOverriding removes it before re-inserting it.
        /// </summary>
        private static List<CursorData> _overriding = new List<CursorData>();
        private static EditorTool _currentTool = EditorTool.None;

        public static CursorChanger Instance { get; private set; }
        public static CursorData CurrentCursor { get; set; }

        public bool OnSpawn
        {
            get => _onSpawn;
            set
            {
                if (value)
                {
                    // Grabbing is added before _onSpawn is set, because AddCursorOverriding
                    // returns early once _onSpawn is true.
                    AddCursorOverriding(Grabbing); 
                    UpdateCursor();
                    _onSpawn = true;
                }
                else
                {
                    // The flag is cleared first, then every override is dropped, which also
                    // removes the Grabbing cursor added when spawning began.
                    _onSpawn = false;
                    ClearAndUpdateCursor();
                    UpdateCursor();
                }
            }
        }

        private bool _onSpawn;

        public CursorData Default;
        public CursorData Eye;
        public CursorData Grab;
        public CursorData Grabbing;
        public CursorData Pointer;
        public CursorData Zoom;

        public CursorData Text;
        public CursorData HorizontalResize;
        public CursorData VerticalResize;


        private void Awake()
        {
            // Only the first instance is kept; later ones leave Instance unchanged.
            if (Instance == null)
            {
                Instance = this;
            }
        }
        
        public static void SetToolCursor(EditorTool newTool)
        {

            // Leaving object placing for selection pushes Grab as an override. It then outlives
            // the tool change until it is removed or cleared.
            if (_currentTool == EditorTool.ObjectPlacing && newTool == EditorTool.Selection)
            {
                AddCursorOverriding(Instance.Grab);
            }
            
            _currentTool = newTool;
            UpdateCursor();
        }

        public static void RevertToolCursor()
        {
            _overriding.Clear();
            UpdateCursor();
        }

        public static void AddCursorOverriding(CursorData cursor, bool first = false)
        {
            if (!Instance)
            {
                return;
            }

            // While spawning, the override list is frozen so the grabbing cursor stays in place.
            if (Instance._onSpawn) return;
            
            // Re-adding a cursor moves it to its new position instead of duplicating it.
            if (_overriding.Contains(cursor))
                _overriding.Remove(cursor);

            // With first=true the cursor goes to index 0, the lowest priority. Example: list [A],
            // adding B first gives [B, A], and A is still shown.
            if (first)
                _overriding.Insert(0, cursor);
            else
                _overriding.Add(cursor);
            
            UpdateCursor();
        }
        public static void RemoveCursorOverriding(CursorData cursor)
        {
            if (!Instance)
            {
                return;
            }
            if (Instance._onSpawn) return;
            
            if (_overriding.Contains(cursor))
                _overriding.Remove(cursor);
            
            UpdateCursor();
        }

        private static void UpdateCursor()
        {
            if (!Instance)
            {
                return;
            }

            if (_overriding.Count > 0)
            {
                SetCursor(_overriding.LastOrDefault());
                return;
            }

            // Over UI the tool cursor gives way to Default, but overrides still take precedence.
            if (EditorCanvasEventSystem.IsPointerOverUI)
            {
                SetCursor(Instance.Default);
                return;
            }

            switch (_currentTool)
            {
                case EditorTool.Hand:
                    SetCursor(Instance.Grab);
                    break;
                case EditorTool.HandMMB:
                    SetCursor(Instance.Grabbing);
                    break;
                case EditorTool.Eye:
                    SetCursor(Instance.Eye);
                    break;
                case EditorTool.Magnify:
                    SetCursor(Instance.Zoom);
                    break;

                default:
                    SetCursor(Instance.Default);
                    break;
            }
        }

        public static void ClearAndUpdateCursor()
        {
            _overriding.Clear();
            UpdateCursor();    
        }

        private static void SetCursor(CursorData cursor)
        {
            // CursorData defines no equality, so this compares references.
            if (CurrentCursor == cursor)
                return;

            CurrentCursor = cursor;
            Cursor.SetCursor(cursor.Texture, cursor.Pivot, CursorMode.Auto);
        }
    }
}
