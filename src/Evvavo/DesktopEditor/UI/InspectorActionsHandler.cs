/*
 * Shows or hides the inspector's actions panel and enables the delete button according to the
 * editor's current selection. Awake finds the parent EditorController and captures the delete text
 * colours. OnEnable and OnDisable then subscribe and unsubscribe Redraw to the selection-change
 * event, redrawing each time.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Evvavo.DesktopEditor.UI
{
    public class InspectorActionsHandler : MonoBehaviour
    {
        [SerializeField] private GameObject _actionsComponent;

        [Space]
        [SerializeField] private Button _deleteObjectButton;
        [SerializeField] private TMPro.TMP_Text _deleteObjectText;

        private EditorController _editorController;
        /// <summary>
        /// Both colours start from the designed text colour; the disabled one halves its alpha,
        /// e.g. 1.0 becomes 0.5.
        /// </summary>
        private Color _activeDeleteTextColor;
        private Color _disableDeleteTextColor;

        private void Awake()
        {
            _editorController = GetComponentInParent<EditorController>();

            _activeDeleteTextColor = _deleteObjectText.color;
            _disableDeleteTextColor = _deleteObjectText.color;
            _disableDeleteTextColor.a *= 0.5f;

            // Runs after the colours are captured, so a Delete redraw writes the designed colours.
            Redraw(_editorController.SelectedObjects);
        }

        /// <summary>
        /// Unity runs Awake before the first OnEnable, so the controller is already found here and
        /// the event is hooked on the first enable too.
        /// </summary>
        private void OnEnable()
        {
            if (_editorController != null)
            {
                _editorController.SelectedObjectsChanged += Redraw;
                
                Redraw(_editorController.SelectedObjects);
            }
        }

        private void OnDisable()
        {
            if (_editorController != null)
            {
                _editorController.SelectedObjectsChanged -= Redraw;
                
                Redraw(_editorController.SelectedObjects);
            }
        }

        private void Redraw(List<ObjectController> objectController)
        {
            // Only the first entry is checked for null. A null or empty selection hides the panel
            // and leaves the delete button as it was last drawn.
            var haveComponents = objectController != null && objectController.Count != 0 && objectController[0] != null;
            
            RedrawActionsComponent(haveComponents);
            
            if (haveComponents)
            {
                RedrawDeleteObjectButton(objectController);
            }
        }

        private void RedrawActionsComponent(bool isActive)
        {
            if (_actionsComponent)
            {
                _actionsComponent.SetActive(isActive);
            }
        }
        
        private void RedrawDeleteObjectButton(List<ObjectController> objectController)
        {
            // Delete is enabled when at least one selected object is neither embedded nor virtual;
            // for example, one embedded plus one plain object still allows delete. The & operator
            // evaluates both flags but gives the same result as &&.
            var haveNotOneEmbedded = objectController.Any(x => !x.IsEmbedded & !x.IsVirtualObject);

            _deleteObjectButton.interactable = haveNotOneEmbedded;
            _deleteObjectText.color = haveNotOneEmbedded ? _activeDeleteTextColor : _disableDeleteTextColor;
        }
    }
}
