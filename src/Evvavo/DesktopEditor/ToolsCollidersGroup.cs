/*
 * A toolbar control that cycles the editor's collider visualization through None, Edges and Solid,
 * and shows the one button matching the current type. A click asks EditorController to change the
 * type. The controller's change event, subscribed while this component is enabled, calls
 * UpdateColliderTool, which stores the type, toggles the buttons and rebuilds the parent layout.
 */
using UnityEngine;

namespace Evvavo.DesktopEditor
{
    public class ToolsCollidersGroup : MonoBehaviour
    {
        public GameObject NoneButton;
        public GameObject EdgesButton;
        public GameObject SolidButton;

        /// <summary>
        /// The order of this array is the order of the click cycle.
        /// </summary>
        private readonly ColliderVisualizationType[] _switchLoop =
        {
            ColliderVisualizationType.None,
            ColliderVisualizationType.Edges,
            ColliderVisualizationType.Solid
        };

        private ColliderVisualizationType _currentVisualizationType;

        [SerializeField]
        private EditorController _editorController;

        private void OnEnable()
        {
            if (_editorController == null)
            {
                return;
            }

            // Subscribed on enable and removed on disable.
            _editorController.ColliderVisualizationTypeChanged += UpdateColliderTool;
            UpdateColliderTool(_editorController.CurrentColliderVisualizationType);
        }

        private void OnDisable()
        {
            if (_editorController == null)
            {
                return;
            }

            _editorController.ColliderVisualizationTypeChanged -= UpdateColliderTool;
        }

        public void ChangeColliderVisualisationType()
        {
            // Steps to the next entry, wrapping after Solid: None gives Edges, and Solid gives
            // None. A type missing from the array gives index -1 and so moves to None.
            int indexOfCurrentColliderVisualizationType = System.Array.IndexOf(_switchLoop, _currentVisualizationType);
            _currentVisualizationType = indexOfCurrentColliderVisualizationType == _switchLoop.Length - 1 ? _switchLoop[0] : _switchLoop[indexOfCurrentColliderVisualizationType + 1];
            _editorController.ChangeColliderVisualizationType(_currentVisualizationType);
        }

        public void UpdateColliderTool(ColliderVisualizationType currentVisualizationType)
        {
            // Stored here so that the next click starts from the type the controller reported.
            _currentVisualizationType = currentVisualizationType;
            NoneButton.SetActive(currentVisualizationType == ColliderVisualizationType.None);
            EdgesButton.SetActive(currentVisualizationType == ColliderVisualizationType.Edges);
            SolidButton.SetActive(currentVisualizationType == ColliderVisualizationType.Solid);

            // Rebuilt because swapping the active button can change the toolbar's layout sizes.
            UiUtils.RebuildLayouts(transform.parent.gameObject);
        }
    }
}
