/*
 * Wires a Copy and a Paste button to the EditorController found among the parents, and enables
 * each one from the objects manager's CanCopy and CanPaste flags. Listeners and subscriptions are
 * added in OnEnable and removed in OnDisable. Start sets the initial state, and both selection
 * changes and manager state changes refresh it.
 */
using UnityEngine;

namespace Evvavo.DesktopEditor.UI
{
    /// <summary>
    /// Пара кнопок Copy & Paste. Обращается к <see cref="EditorController.CopyObject"/> и <see cref="EditorController.PasteObject"/>
    /// </summary>
    public class CopyPasteButtonsView : MonoBehaviour
    {
        [SerializeField] 
        InteractableButtonView CopyButtonView;
        
        [SerializeField] 
        InteractableButtonView PasteButtonView;

        EditorController EditorController;
        EditorObjectsManager ObjectsManager;
        private void Awake()
        {
            // Both lookups run in Awake, before OnEnable uses them, so this view must sit under
            // parents holding an EditorController and an EditorObjectsManager.
            EditorController = GetComponentInParent<EditorController>();
            ObjectsManager = GetComponentInParent<EditorObjectsManager>();
        }

        void OnEnable()
        {
            CopyButtonView.Button.onClick.AddListener(EditorController.CopyObject);
            PasteButtonView.Button.onClick.AddListener(EditorController.PasteObject);
            EditorController.SelectedObjectsChanged += OnSelectedObjectChanged;
            ObjectsManager.StateChanged += UpdateButtonViews;
        }

        void OnDisable()
        {
            CopyButtonView.Button.onClick.RemoveListener(EditorController.CopyObject);
            PasteButtonView.Button.onClick.RemoveListener(EditorController.PasteObject);
            EditorController.SelectedObjectsChanged -= OnSelectedObjectChanged;
            ObjectsManager.StateChanged -= UpdateButtonViews;
        }

        private void Start()
        {
            UpdateButtonViews();
        }

        /// <summary>
        /// The selected list is ignored; the buttons only read the manager's flags.
        /// </summary>
        private void OnSelectedObjectChanged(System.Collections.Generic.List<ObjectController> obj)
        {
            UpdateButtonViews();
        }

        void UpdateButtonViews()
        {
            CopyButtonView.Interactable = ObjectsManager.CanCopy;
            PasteButtonView.Interactable = ObjectsManager.CanPaste;
        }
    }
}
