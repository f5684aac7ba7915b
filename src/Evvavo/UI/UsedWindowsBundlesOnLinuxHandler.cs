/*
 * While a scene loads on Linux, collects the names of prefabs and scene templates whose bundles
 * are not marked Linux-ready, and reports them through the shared error popup. Load events append
 * each name to a list and to a newline-joined string. When the scene finishes loading, the
 * collected names are logged, the popup is shown and the list is emptied. A later non-internal
 * spawn whose localized name is still in the list triggers a report for that one name. Clearing
 * the scene resets both collections.
 */
using System.Collections.Generic;
using UnityEngine;
using Evvavo.Core;
using Evvavo.Data;
using ServerData = Evvavo.Data.ServerData;

namespace Evvavo.UI
{
    public class UsedWindowsBundlesOnLinuxHandler : ErrorPopupBase
    {
        /// <summary>
        /// Names here are matched against spawned objects' localized names. Duplicates are kept
        /// when the same object loads more than once.
        /// </summary>
        private readonly List<string> _listOfWindowsBundlesLoadedList = new List<string>(); 
        /// <summary>
        /// Holds the same names as the list, each followed by a newline, for the log written when
        /// the scene finishes loading. InvokeShowPopup does not empty it; only OnSceneCleared does.
        /// </summary>
        private string _listOfWindowsBundleLoadedString;

        protected override float CollapsedWidth => 30;

        protected override void Awake()
        {
            DontDestroyOnLoad(gameObject);
            
            ProjectLoadSystem.WindowsOnLinuxBundleLoaded += OnWindowsBundleLoaded;
            
            ProjectData.SceneCleared += OnSceneCleared;
            ProjectData.SceneLoaded += OnSceneLoaded;
            ProjectData.ObjectSpawned += OnObjectSpawned;
            
            base.Awake();
        }

        private void OnObjectSpawned(ObjectSpawnedEventArgs args)
        {
            // Internal spawns never trigger the per-object warning.
            if (args.InternalSpawn)
            {
                return;
            }
            
            var localizedName = args.ObjectController.GetLocalizedName();

            // The list is emptied after the scene-loaded report, so this only matches names
            // gathered after that report and before the next scene clear.
            if (_listOfWindowsBundlesLoadedList.Contains(localizedName))
            {
                InvokeShowPopup(localizedName);
            }
        }

        private void OnSceneCleared()
        {
            _listOfWindowsBundlesLoadedList.Clear();
            _listOfWindowsBundleLoadedString = string.Empty;
        }

        /// <summary>
        /// Вызывается после загрузки каждого кастомного объекта в сцену.
        /// Собирает список имён объектов, которые не Linux ready.
        /// </summary>
        /// <param name="obj">Загружаемый прередб</param>
        private void OnWindowsBundleLoaded(object obj)
        {
            // Only these two types contribute names; any other object is ignored. Each case also
            // requires ProjectData.IsLinux(), so on other platforms nothing is collected.
            switch (obj)
            {
                case ServerData.SceneTemplatePrefab sceneTemplatePrefab:
                    if (!sceneTemplatePrefab.LinuxReady && ProjectData.IsLinux())
                    {
                        _listOfWindowsBundleLoadedString += $"{sceneTemplatePrefab.GetLocalizedName()}\n";
                        _listOfWindowsBundlesLoadedList.Add(sceneTemplatePrefab.GetLocalizedName());
                    }

                    break;
                case PrefabObject prefab:
                    if (!prefab.LinuxReady && ProjectData.IsLinux())
                    {
                        _listOfWindowsBundleLoadedString += $"{prefab.GetLocalizedName()}\n";
                        _listOfWindowsBundlesLoadedList.Add(prefab.GetLocalizedName());
                    }

                    break;
            }
        }

        private void InvokeShowPopup()
        {
            // When nothing was collected, a finished scene load shows no popup.
            if (_listOfWindowsBundlesLoadedList.Count == 0)
            {
                return;
            }
            
            InvokeShowPopup(_listOfWindowsBundleLoadedString);
            // Only the list is cleared here. The string keeps its names until OnSceneCleared, so a
            // later report before a clear includes the earlier names again.
            _listOfWindowsBundlesLoadedList.Clear();
        }
        
        private void InvokeShowPopup(string listOfWindowsBundle)
        {
            Debug.LogWarning("LIST_OF_NOT_LINUX_READY_OBJECTS".Localize() + "\n" + listOfWindowsBundle, this);
            ShowPopup();
        }
        
        private void OnSceneLoaded()
        {
            InvokeShowPopup();
        }

        
        private void ShowPopup()
        {
            // A report while the popup is already expanded is only logged; the popup is not
            // restarted.
            if (IsExpanded)
            {
                return;
            }
            
            IsExpanded = true;

            _errorMessageText.text = "SOME_OBJECTS_IS_NOT_LINUX_READY_MESSAGE".Localize();

            _errorMessageText.gameObject.SetActive(true);
            _errorPopupObject.SetActive(true);

            StopAnimationCoroutine();
            // Any previous animation is stopped first, so only one popup coroutine runs at a time.
            PopupCoroutine = StartCoroutine(ErrorPopupCoroutine());
        }

        /// <summary>
        /// Base cleanup runs first here, whereas Awake subscribes to the events before calling
        /// base.Awake.
        /// </summary>
        protected override void OnDestroy()
        {
            base.OnDestroy();
            
            ProjectData.SceneCleared -= OnSceneCleared;
            ProjectData.SceneLoaded -= OnSceneLoaded;
            ProjectData.ObjectSpawned -= OnObjectSpawned;
            ProjectLoadSystem.WindowsOnLinuxBundleLoaded -= OnWindowsBundleLoaded;

        }
    }
}
