/*
 * Enables the save button only while ProjectData reports changed objects. It redraws on save,
 * scene changes, scene object changes and command history changes. The _disableButton flag forces
 * the redraw that immediately follows Start or a save to show the button disabled, then clears
 * itself so later events can enable it again.
 */
using UnityEngine;

namespace Evvavo.DesktopEditor.UI
{
    public class FilesButtonView : MonoBehaviour
    {
        [SerializeField] 
        InteractableButtonView _saveButtonView;

        bool _disableButton;
        void OnEnable()
        {
            ProjectData.OnSave += OnSave;
            ProjectData.SceneObjectsChanged += RedrawSaveButton;
            ProjectData.SceneChanged += RedrawSaveButton;
            Commands.CommandsManager.HistoryChanged += CommandsManagerOnHistoryChanged;
        }

        void OnDisable()
        {
            ProjectData.OnSave -= OnSave;
            ProjectData.SceneChanged -= RedrawSaveButton;
            Commands.CommandsManager.HistoryChanged -= CommandsManagerOnHistoryChanged;
            ProjectData.SceneObjectsChanged -= RedrawSaveButton;
        }

        private void Start()
        {
            _disableButton = true;
            RedrawSaveButton();
        }

        /// <summary>
        /// After a save the button is shown disabled whatever ObjectsAreChanged holds at that
        /// moment.
        /// </summary>
        private void OnSave(bool forceSave)
        {
            _disableButton = true;
            RedrawSaveButton();
        }

        void CommandsManagerOnHistoryChanged()
        {
            RedrawSaveButton();
        }

        void RedrawSaveButton()
        {
            _saveButtonView.Interactable = GetSaveButtonActivity() && !_disableButton;
            
            // Clearing here makes the flag affect exactly one redraw.
            _disableButton = false;
        }
        
        private void ForceActivateSaveButton()
        {
            // Marking objects as changed before redrawing is what turns the button on.
            ProjectData.ObjectsAreChanged = true;

            RedrawSaveButton();
        }
        
        bool GetSaveButtonActivity()
        {
            return ProjectData.ObjectsAreChanged == true;
        }
    }
}
