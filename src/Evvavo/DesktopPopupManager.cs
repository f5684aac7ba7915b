/*
 * Keeps one persistent popup host that shows desktop dialogs one at a time. Static helpers build a
 * DesktopPopupModel from the prefab chosen by PopupType and append it to a queue. The first queued
 * model is instantiated under this object whenever nothing is on screen. Each shown popup gets
 * ShowNextPopupIfPossible as its completion callback, so closing one spawns the next until the
 * queue is empty. While enabled, project events and application quit are routed to DesktopPopups
 * handlers, and each frame ProjectData is told about overlap changes only when the shown state
 * flips. The static helpers depend on Instance and _prefabMap, which are set only in Start.
 */
using System.Collections.Generic;
using Desktop.Scripts.DesktopPopup;
using UnityEngine;
using Evvavo.Data;
using Evvavo.Desktop;

namespace Evvavo
{
    public class DesktopPopupManager : MonoBehaviour
    {
        public enum PopupType
        {
            TwoButtons,
            ThreeButtons,
        }

        public static DesktopPopupManager Instance { get; private set; }
        private DesktopPopup CurrentPopup { get; set; }
        /// <summary>
        /// Relies on the Unity bool conversion of the component, so this is false when no popup
        /// exists or its object has been destroyed.
        /// </summary>
        public static bool IsPopupShown => Instance.CurrentPopup;

        /// <summary>
        /// Popups waiting to be shown, in arrival order; index 0 is the next one, and it is removed
        /// once instantiated.
        /// </summary>
        private List<DesktopPopupModel> _popupsQueue;

        public GameObject DesktopPopupThreeButtonsPrefab;
        public GameObject DesktopPopupTwoButtonsPrefab;
        private static Dictionary<PopupType, GameObject> _prefabMap;
        /// <summary>
        /// The overlap state last reported to ProjectData; it starts false, so nothing is reported
        /// until a popup first appears.
        /// </summary>
        private static bool _previousPopupState;

        private void Start()
        {
            // Any later manager destroys its own object, so only the first one stays as Instance.
            if (Instance && Instance != this)
            {
                Destroy(gameObject);
                return;
            }

            Instance = this;
            DontDestroyOnLoad(gameObject);
            _prefabMap = new Dictionary<PopupType, GameObject>()
            {
                {PopupType.TwoButtons, DesktopPopupTwoButtonsPrefab},
                {PopupType.ThreeButtons, DesktopPopupThreeButtonsPrefab}
            };
            _popupsQueue = new List<DesktopPopupModel>();
            // Clearing the scene drops pending popups and hides the one on screen.
            ProjectData.SceneCleared += HideAll;
        }

        private void OnEnable()
        {
            // Application.wantsToQuit cancels quitting when a handler returns false, which lets
            // the terminate popup hold the application open.
            ObjectControllerUtils.ObjectsCantBeDeleted += DesktopPopups.ShowObjectUsedInLogicPopup;
            ProjectData.ProjectRemoved += DesktopPopups.ShowProjectRemovedPopup;
            ProjectData.CurrentSceneRemoved += DesktopPopups.ShowSceneRemovedPopup;
            ProjectData.CurrentSceneTemplateChanged += DesktopPopups.ShowSceneTemplateChangedPopup;
            ProjectData.CurrentSceneObjectsChanged += DesktopPopups.ShowSceneObjectsChangedPopup;
            ProjectData.MobileReadyChanged += DesktopPopups.ShowMobileReadyChangedPopup;
            Application.wantsToQuit += DesktopPopups.ShowTerminatePopup;
            ProjectData.ProjectReloaded += DesktopPopups.ShowProjectReloadPopup;
            ProjectData.SceneIsBackedUp += DesktopPopups.ShowSceneBackedUpPopup;
            ProjectData.ProjectLaunchConfirmed += IsProjectLaunchConfirmed;
        }

        /// <summary>
        /// Must remove exactly the handlers added in OnEnable, so a disabled manager stops reacting
        /// to these events.
        /// </summary>
        private void OnDisable()
        {
            ObjectControllerUtils.ObjectsCantBeDeleted -= DesktopPopups.ShowObjectUsedInLogicPopup;
            ProjectData.ProjectRemoved -= DesktopPopups.ShowProjectRemovedPopup;
            ProjectData.CurrentSceneRemoved -= DesktopPopups.ShowSceneRemovedPopup;
            ProjectData.CurrentSceneTemplateChanged -= DesktopPopups.ShowSceneTemplateChangedPopup;
            ProjectData.CurrentSceneObjectsChanged -= DesktopPopups.ShowSceneObjectsChangedPopup;
            ProjectData.MobileReadyChanged -= DesktopPopups.ShowMobileReadyChangedPopup;
            Application.wantsToQuit -= DesktopPopups.ShowTerminatePopup;
            ProjectData.ProjectReloaded -= DesktopPopups.ShowProjectReloadPopup;
            ProjectData.SceneIsBackedUp -= DesktopPopups.ShowSceneBackedUpPopup;
            ProjectData.ProjectLaunchConfirmed -= IsProjectLaunchConfirmed;
        }

        private bool IsProjectLaunchConfirmed()
        {
            return DesktopPopups.IsLaunchConfirmed;
        }

        // ReSharper disable once MemberCanBePrivate.Global
        public static void ShowSingleButtonPopup(string message, string buttonText, System.Action buttonAction)
        {
            // The OK slot gets a null title and action, and the single button goes into the cancel
            // slot.
            ShowPopup(PopupType.TwoButtons, null, message, okButtonTitle: null, okAction: null, cancelButtonTitle: buttonText, cancelButtonAction: buttonAction);
        }
        
        public static void ShowSingleButtonCancelablePopup(string message, string buttonText, System.Action buttonAction)
        {
            // The button goes into the second slot, while the cancel slot keeps its default
            // "CANCEL" title with no action.
            ShowPopup(PopupType.TwoButtons, null, message, okButtonTitle: null, secondButtonTitle: buttonText, secondAction: buttonAction);
        }
        
        public static void ShowDoubleButtonPopup(string message, string firstButtonText,
            System.Action firstButtonAction, string secondButtonText, System.Action secondButtonAction)
        {
            // Arguments are positional: the OK slot is null, the first button fills the second
            // slot, and the second button fills the cancel slot.
            ShowPopup(PopupType.TwoButtons, null, message, null, null, firstButtonText, firstButtonAction, secondButtonText,
                secondButtonAction);
        }
        
        public static void ShowDoubleButtonCancellablePopup(string message, string firstButtonText,
            System.Action firstButtonAction, string secondButtonText, System.Action secondButtonAction)
        {
            // The first button fills the OK slot and the second fills the second slot, while
            // cancel keeps its "CANCEL" default with no action.
            ShowPopup(PopupType.ThreeButtons, null, message, firstButtonText, firstButtonAction, secondButtonText,
                secondButtonAction);
        }


        /// <summary>
        /// This method takes ok, second, cancel, but the model constructor takes ok, cancel,
        /// second, so the call below reorders the arguments.
        /// </summary>
        public static void ShowPopup(PopupType type, 
                                    string title, string message,
                                    string okButtonTitle = "OK",
                                    System.Action okAction = null,
                                    string secondButtonTitle = null,
                                    System.Action secondAction = null,
                                    string cancelButtonTitle = "CANCEL",
                                    System.Action cancelButtonAction = null)
        {
            Instance.ShowPopup(new DesktopPopupModel(_prefabMap[type], title, message, okButtonTitle, okAction, cancelButtonTitle, cancelButtonAction, secondButtonTitle, secondAction));
        }

        /// <summary>
        /// Reports only on change. For example, when a popup appears, the previous state is false
        /// and the current is true, so true is sent once, and later frames match and send nothing.
        /// </summary>
        public static void CheckUIOverlapStatus()
        {
            if (_previousPopupState != IsPopupShown)
            {
                ProjectData.OnUIOverlapStatusChanged(IsPopupShown);
                _previousPopupState = IsPopupShown;
            }
        }

        private void Update()
        {
            CheckUIOverlapStatus();
        }

        /// <summary>
        /// When a popup is already shown, the new one just waits, and the completion callback chain
        /// will reach it.
        /// </summary>
        private void ShowPopup(DesktopPopupModel popup)
        {
            _popupsQueue.Add(popup);

            if (!CurrentPopup)
            {
                ShowNextPopupIfPossible();
            }
        }

        /// <summary>
        /// Runs both from ShowPopup and as each popup's completion callback. An empty queue clears
        /// CurrentPopup, which ends the chain and makes IsPopupShown false.
        /// </summary>
        private void ShowNextPopupIfPossible()
        {
            if (_popupsQueue.Count == 0)
            {
                CurrentPopup = null;
                return;
            }

            var desktopPopup = _popupsQueue[0];
            CurrentPopup = Instantiate(desktopPopup.Prefab, transform).GetComponent<DesktopPopup>();
            CurrentPopup.ShowPopup(desktopPopup, ShowNextPopupIfPossible);
            _popupsQueue.RemoveAt(0);
        }

        /// <summary>
        /// The null-conditional covers a call made before Start has created the queue.
        /// </summary>
        public void HideAll()
        {
            _popupsQueue?.Clear();
            
            if (CurrentPopup)
            {
                CurrentPopup.HidePopup();
            }
        }
    }
}
