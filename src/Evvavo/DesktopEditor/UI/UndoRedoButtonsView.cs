/*
 * Enables the undo and redo buttons only while CommandsManager reports an available step,
 * refreshing on each history change while enabled.
 */
using UnityEngine;
using UnityEngine.UI;
using Evvavo.DesktopEditor.Commands;

namespace Evvavo.DesktopEditor.UI
{
    public class UndoRedoButtonsView : MonoBehaviour
    {
        [SerializeField] 
        InteractableButtonView UndoButtonView;
        
        [SerializeField] 
        InteractableButtonView RedoButtonView;

        void OnEnable()
        {
            CommandsManager.HistoryChanged += UpdateButtonViews;
   
        }

        void OnDisable()
        {
            CommandsManager.HistoryChanged -= UpdateButtonViews;
        }

        private void Start()
        {
            // Start sets the state before any HistoryChanged event arrives.
            UpdateButtonViews();
        }

        void UpdateButtonViews()
        {
            UndoButtonView.Interactable = CommandsManager.CanUndo();
            RedoButtonView.Interactable = CommandsManager.CanRedo();
        }
    }
}
