/*
 * Shows the platform's popups through DesktopPopupManager's queue. Most have a single button with
 * no action, while those for a removed project or scene call Terminate and quit without asking.
 * Two static flags coordinate quitting. The first call to ShowTerminatePopup queues a confirmation
 * and returns false. Terminate marks the quit as confirmed before calling Application.Quit, so the
 * next request returns true. Cancel clears the shown flag, so a later request asks again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Evvavo;

namespace Desktop.Scripts.DesktopPopup
{
    /// <summary>
    /// The platform's notices and questions, each a popup of DesktopPopupManager's queue.
    /// </summary>
    public static class DesktopPopups
    {
        /// <summary>
        /// True while the exit confirmation is queued or open; while set, it also makes
        /// IsLaunchConfirmed false.
        /// </summary>
        private static bool _isTerminatePopupShown;
        /// <summary>
        /// Set only by Terminate; once it is true, every later quit request is allowed at once.
        /// </summary>
        private static bool _isQuitConfirmed;

        /// <summary>
        /// Another project may be launched unless the user is being asked whether to quit.
        /// </summary>
        public static bool IsLaunchConfirmed => !_isTerminatePopupShown;

        public static void ShowObjectUsedInLogicPopup(List<ObjectController> objects)
        {
            // The objects' localized names are joined by commas and shown on a line under the
            // message.
            string names = string.Join(", ", objects.Select(x => x.GetLocalizedName()));
            DesktopPopupManager.ShowSingleButtonPopup($"{"OBJECTS_USED_IN_LOGIC_CANT_BE_DELETED".Localize()}\n{names}", "OK", null);
        }

        public static void ShowProjectRemovedPopup() => DesktopPopupManager.ShowSingleButtonPopup("PROJECT_REMOVED".Localize(), "EXIT".Localize(), Terminate);

        public static void ShowSceneRemovedPopup() => DesktopPopupManager.ShowSingleButtonPopup("SCENE_REMOVED".Localize(), "EXIT".Localize(), Terminate);

        public static void ShowSceneTemplateChangedPopup() => DesktopPopupManager.ShowSingleButtonPopup("SCENE_TEMPLATE_CHANGED".Localize(), "OK", null);

        public static void ShowSceneObjectsChangedPopup() => DesktopPopupManager.ShowSingleButtonPopup("SCENE_OBJECTS_CHANGED".Localize(), "OK", null);

        public static void ShowMobileReadyChangedPopup() => DesktopPopupManager.ShowSingleButtonPopup("MOBILE_READY_CHANGED".Localize(), "OK", null);

        public static void ShowProjectReloadPopup() => DesktopPopupManager.ShowSingleButtonPopup("PROJECT_RELOADED".Localize(), "OK", null);

        public static void ShowSceneBackedUpPopup() => DesktopPopupManager.ShowSingleButtonPopup("SCENE_BACKED_UP".Localize(), "OK", null);

        public static void ShowClientHasObjectWithWrongBehavioursPopup(List<int> objectIds)
        {
            // Only objects in the current scene whose id is listed are named. For example, with
            // ids 3 and 9 where only 3 is in the scene, one name is shown.
            string names = string.Join(", ", GameStateData.GetObjectsInScene().Where(x => objectIds.Contains(x.IdObject)).Select(x => x.GetLocalizedName()));
            DesktopPopupManager.ShowSingleButtonPopup($"{"SCENE_OBJECTS_HAVE_NOT_SAVED_BEHAVIOURS".Localize()}\n{names}", "OK", null);
        }

        public static void ShowSceneObjectsSavedPopup(Action saveAction) => DesktopPopupManager.ShowSingleButtonCancelablePopup("SCENE_OBJECTS_BEHAVIOURS_CHANGED".Localize(), "SAVE".Localize(), saveAction);

        /// <summary>
        /// Asked when the application is to quit: the first time it asks the user instead, and
        /// quits when the user confirms.
        /// </summary>
        public static bool ShowTerminatePopup()
        {
            if (_isQuitConfirmed)
            {
                return true;
            }

            if (!_isTerminatePopupShown)
            {
                _isTerminatePopupShown = true;
                // Guarded by the flag so repeated quit requests queue a single popup. Cancel only
                // clears the flag, so the next request shows the popup again.
                DesktopPopupManager.ShowDoubleButtonPopup("EXIT_CONFIRMATION".Localize(), "EXIT".Localize(), Terminate, "CANCEL".Localize(), () => _isTerminatePopupShown = false);
            }

            // Returning false holds the quit until the user answers the popup.
            return false;
        }

        private static void Terminate()
        {
            // Set before Application.Quit so the quit request it triggers is answered true instead
            // of opening the popup again.
            _isQuitConfirmed = true;
            _isTerminatePopupShown = false;
            Application.Quit();
        }
    }
}
