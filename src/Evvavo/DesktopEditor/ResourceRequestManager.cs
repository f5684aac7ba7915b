/*
 * Callers register one ResourceRequest per resource type, call UpdateLibrary each frame with the
 * current filter text, and call SetWantToLoad to ask for another page. A load starts only when
 * that wish flag is set, the debounce has elapsed and no reply is awaited. It then queries every
 * request not yet finished, continuing from each one's EndCursor. Each reply is appended to the
 * shared Resources list and handed to that request's callback. ReloadLibrary bumps a version
 * counter so replies sent before it are dropped, and resets cursors and finish flags so paging
 * restarts at the first page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Evvavo.Core;
using Evvavo.Data.ServerData;

namespace Evvavo.DesktopEditor
{
    /// <summary>
    /// Pages resources from the server per type in batches of 50, driven each frame by
    /// UpdateLibrary.
    /// </summary>
    public class ResourceRequestManager
    {
        private const int ResourceRequestLimit = 50;
        private const float DebounceTime = 0.5f;

        private float _debounceElapsed = 0;
        private bool _isRequesting = false;
        private int _reloadVersion = 0;

        public List<ResourceDto> Resources { get; } = new List<ResourceDto>();

        /// <summary>
        /// Starts true, so the first registered requests are fetched once the debounce has elapsed,
        /// without waiting for a scroll.
        /// </summary>
        private bool _wantLoadObjects = true;

        public bool HasResourceRequests()
        {
            return _resourceRequestList.Count > 0;
        }

        public void ClearResourceRequests()
        {
            _resourceRequestList.Clear();
        }

        private readonly List<ResourceRequest> _resourceRequestList = new List<ResourceRequest>();

        public class ResourceRequest
        {
            public ResourceRequestType ResourceType;
            /// <summary>
            /// Null means the next query starts from the first page; after each reply it holds the
            /// cursor where that page ended.
            /// </summary>
            public string EndCursor;
            public Action<IEnumerable<ResourceDto>> OnResourcesLoaded;
            /// <summary>
            /// Once true, LoadLibrary skips this request until ReloadLibrary clears it.
            /// </summary>
            public bool LastResourcesLoaded;
        }

        public void AddResourceRequest(ResourceRequest resourceRequest)
        {
            _resourceRequestList.Add(resourceRequest);
        }

        public void UpdateLibrary(string filter)
        {
            // Loads are at least DebounceTime apart.
            _debounceElapsed += Time.deltaTime;
            if (_wantLoadObjects == false || _debounceElapsed < DebounceTime || _isRequesting) return;
            if (_resourceRequestList.Count == 0) return;
            
            // Every unfinished request is sent in the same frame, and they share one _isRequesting
            // flag.
            LoadLibrary(filter, _resourceRequestList);
            // Cleared after sending, so no further page is fetched until SetWantToLoad or
            // ReloadLibrary sets it again.
            _wantLoadObjects = false;
            _debounceElapsed = 0;
        }
        
        public void SetWantToLoad()
        {
            _wantLoadObjects = true;
        }

        /// <summary>
        /// Clears before resetting cursors so the caller's onClear destroys old icons before the
        /// first page of the new results arrives.
        /// </summary>
        public void ReloadLibrary(Action onClear = null)
        {
            _reloadVersion++;
            Resources.Clear();
            onClear?.Invoke();
            
            foreach (ResourceRequest resourceRequest in _resourceRequestList)
            {
                resourceRequest.LastResourcesLoaded = false;
                resourceRequest.EndCursor = null;
            }
            
            _wantLoadObjects = true;
        }

        private void LoadResources(string filter, ResourceRequest resourceRequest)
        {
            _isRequesting = true;
            // Captured here so the callback can tell whether a reload happened while this query
            // was in flight.
            int version = _reloadVersion;
            
            AsyncRunner.Execute(GraphQLApi.GetResources(filter, ResourceRequestLimit, resourceRequest.EndCursor, resourceRequest.ResourceType), (arg)=> 
            {
                // A stale reply still clears the busy flag, so loading for the new results is not
                // blocked.
                if (version != _reloadVersion)
                {
                    _isRequesting = false;
                    return;
                }
                resourceRequest.EndCursor = arg.PageInfo?.endCursor;
                // Missing edges become an empty page, which counts as shorter than the limit and
                // ends paging for this type.
                OnResourcesLoad(resourceRequest, arg.edges?.Select(container => container.Node) ?? Enumerable.Empty<ResourceDto>());
                _isRequesting = false;
            });
        }
        
         private void OnResourcesLoad(ResourceRequest resourceRequest, IEnumerable<ResourceDto> resourcesData)
         {
             // A page shorter than 50 marks the type as fully loaded, e.g. 37 results ends paging
             // for that type.
             resourceRequest.LastResourcesLoaded = resourcesData.Count() < ResourceRequestLimit;
             
             // Resources accumulates every page of every type since the last reload; callers match
             // ids against it.
             Resources.AddRange(resourcesData);
             resourceRequest.OnResourcesLoaded?.Invoke(resourcesData);
         }
         
         private void LoadLibrary(string filter, IEnumerable<ResourceRequest> resourceRequests)
         {
             foreach (ResourceRequest resourceRequest in resourceRequests)
             {
                 if (resourceRequest.LastResourcesLoaded)
                 {
                     continue;
                 }
                 
                 LoadResources(filter, resourceRequest);
             }
         }
    }
}
