using System;
using System.Collections.Generic;
using Evvavo;
using UnityEngine;

namespace Desktop.Scripts.DesktopPopup
{
    /// <summary>
    /// The platform's popups, each one of DesktopPopupManager's queue; texts are localization keys.
    /// </summary>
    public static class DesktopPopups
    {
        private static bool _quitConfirmed;

        public static bool IsLaunchConfirmed { get; private set; }

        private static void Show(string message) => DesktopPopupManager.ShowSingleButtonPopup(message, "OK", null);

        public static void ShowObjectUsedInLogicPopup(List<ObjectController> objects) => Show("OBJECT_USED_IN_LOGIC_POPUP_MESSAGE");

        public static void ShowProjectRemovedPopup() => Show("PROJECT_REMOVED_POPUP_MESSAGE");

        public static void ShowSceneRemovedPopup() => Show("SCENE_REMOVED_POPUP_MESSAGE");

        public static void ShowSceneTemplateChangedPopup() => Show("SCENE_TEMPLATE_CHANGED_POPUP_MESSAGE");

        public static void ShowSceneObjectsChangedPopup() => Show("SCENE_OBJECTS_CHANGED_POPUP_MESSAGE");

        public static void ShowMobileReadyChangedPopup() => Show("MOBILE_READY_CHANGED_POPUP_MESSAGE");

        public static void ShowProjectReloadPopup() => Show("PROJECT_RELOAD_POPUP_MESSAGE");

        public static void ShowSceneBackedUpPopup() => Show("SCENE_BACKED_UP_POPUP_MESSAGE");

        public static void ShowClientHasObjectWithWrongBehavioursPopup(List<int> objectIds) => Show("SCENE_OBJECTS_HAVE_NOT_SAVED_BEHAVIOURS_POPUP_MESSAGE");

        /// <summary>
        /// Offers to save the scene, whose objects' behaviours were updated.
        /// </summary>
        public static void ShowSceneObjectsSavedPopup(Action saveAction)
        {
            DesktopPopupManager.ShowDoubleButtonPopup("SCENE_OBJECTS_BEHAVIOURS_UPDATED_POPUP_MESSAGE", "SAVE", saveAction, "CANCEL", null);
        }

        /// <summary>
        /// Answers the engine's quit request: quitting waits for the user's confirmation.
        /// </summary>
        public static bool ShowTerminatePopup()
        {
            if (_quitConfirmed)
            {
                return true;
            }

            DesktopPopupManager.ShowDoubleButtonPopup("TERMINATE_POPUP_MESSAGE", "QUIT", () =>
            {
                _quitConfirmed = true;
                Application.Quit();
            }, "CANCEL", null);
            return false;
        }
    }
}
