/*
 * Switches a toolbar button between a default and a highlighted sprite, depending on whether the
 * server reports updates for the current project's objects in the current scene. The check is a
 * GraphQL query run through AsyncRunner. It repeats when library objects update, when library
 * items are replaced, when a scene loads in the desktop editor, and on each enable once
 * ProjectData reports objects loaded. Subscriptions made in Awake are removed in OnDestroy.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Evvavo.Core;

namespace Evvavo.DesktopEditor
{
    [RequireComponent(typeof(Image))]
    public class ToolbarVersionButtonUpdateChecker: MonoBehaviour
    {
        private Image _buttonImage;
        
        [SerializeField] private Sprite _defaultSprite;
        [SerializeField] private Sprite _highlightedSprite;

        void Awake()
        {
            _buttonImage = GetComponent<Image>();
            ProjectDataListener.Instance.LibraryObjectsUpdated += OnLibraryUpdated;
            ProjectData.LibraryItemsReplaced += OnProjectChanged;
            ProjectData.SceneLoaded += OnSceneLoaded;
        }

        private void OnSceneLoaded()
        {
            // Scene loads outside the desktop editor trigger no query.
            if (!ProjectData.IsDesktopEditor)
            {
                return;
            }
            
            DoGQLQuery();
        }

        private void OnProjectChanged()
        {
            DoGQLQuery();
        }

        private void OnLibraryUpdated(List<ProjectDataListener.UpdatedLibraryObject> obj)
        {
            DoGQLQuery();
        }

        private void OnDestroy()
        {
            ProjectDataListener.Instance.LibraryObjectsUpdated -= OnLibraryUpdated;
            ProjectData.LibraryItemsReplaced -= OnProjectChanged;
            ProjectData.SceneLoaded -= OnSceneLoaded;
        }
        
        private IEnumerator WaitForAllObjectsLoaded()
        {
            // Polls each frame until every object is loaded, then runs a single query.
            yield return new WaitUntil(() => { return ProjectData.ObjectsAreLoaded; });

            DoGQLQuery();
        }

        private void OnEnable()
        {
            StartCoroutine(WaitForAllObjectsLoaded());
        }

        private void DoGQLQuery()
        {
            // The query is keyed by project, workspace and scene; the callback receives its
            // boolean result.
            AsyncRunner.Execute(
                GraphQLApi.IsProjectObjectsHasUpdates(ProjectData.ProjectId, GraphQLApi.WorkspaceId,
                    ProjectData.SceneId),
                (hasUpdates) => { ChangeIcon(hasUpdates); });
        }
        
        private void ChangeIcon(bool hasUpdates)
        {
            // True selects the highlighted sprite, false the default one.
            _buttonImage.sprite = hasUpdates ? _highlightedSprite : _defaultSprite;
        }
    }
}
