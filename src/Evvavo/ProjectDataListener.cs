/*
 * Polls the backend for library change records and turns each one into events. A coroutine started
 * by Unity repeats the request for its whole life. Each record moves the cursor that the next
 * request sends. Instance points at the newest live listener. Subscribers attach to its events,
 * except for replaced items, which go through ProjectData's static event.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using UnityEngine;
using Evvavo.Core;

namespace Evvavo
{
    /// <summary>
    /// Raises the library changes the backend reports: it asks Settings.ApiHost/events for the
    /// changes after the last one seen, once a second.
    /// </summary>
    public class ProjectDataListener : MonoBehaviour
    {
        /// <summary>
        /// The wait comes after each round, so the real period is one second plus the request time.
        /// </summary>
        private const float PollInterval = 1f;

        public static ProjectDataListener Instance { get; private set; }

        public event Action LibraryItemCreated;
        public event Action<List<UpdatedLibraryObject>> LibraryObjectsUpdated;
        public event Action<int[]> LibraryObjectsRemoved;
        public event Action<int[]> LibraryPackagesRemoved;
        public event Action<int[]> LibraryResourcesRemoved;

        /// <summary>
        /// The id of the last record raised; the backend is asked only for records after it, and it
        /// starts at 0.
        /// </summary>
        private int _lastChange;

        public class UpdatedLibraryObject
        {
            public int Id;
            public string Name;
        }

        private void Awake()
        {
            Instance = this;
        }

        private IEnumerator Start()
        {
            while (true)
            {
                // With no ApiHost set, the round only waits, so polling begins once a host is set.
                if (!string.IsNullOrEmpty(Settings.Instance.ApiHost))
                {
                    Task<string> request = GraphQLApi.Http.GetStringAsync($"{Settings.Instance.ApiHost}/events?after={_lastChange}");
                    yield return new WaitUntil(() => request.IsCompleted);
                    // A failed request raises nothing and leaves _lastChange as it was, so the
                    // next round asks again from the same point.
                    if (request.IsCompletedSuccessfully)
                    {
                        foreach (JObject change in JArray.Parse(request.Result))
                        {
                            Raise(change);
                        }
                    }
                }

                yield return new WaitForSeconds(PollInterval);
            }
        }

        private void OnDestroy()
        {
            // Clears Instance only when it is this listener, so destroying an older copy does not
            // erase a newer one.
            if (Instance == this)
            {
                Instance = null;
            }
        }

        private void Raise(JObject change)
        {
            // The cursor takes each record's id in turn; after [{id:6},{id:7}] with a cursor of 5,
            // the next request asks after=7.
            _lastChange = (int) change["id"];
            // The keys are checked one after another, so a single record can raise several events.
            if (change["itemCreated"] != null)
            {
                LibraryItemCreated?.Invoke();
            }

            if (change["itemsReplaced"] != null)
            {
                ProjectData.OnLibraryItemsReplaced();
            }

            // Newtonsoft fills Id and Name from each entry; a value that is not a JSON array
            // raises nothing.
            if (change["objectsUpdated"] is JArray updated)
            {
                LibraryObjectsUpdated?.Invoke(updated.ToObject<List<UpdatedLibraryObject>>());
            }

            if (change["objectsRemoved"] is JArray objects)
            {
                LibraryObjectsRemoved?.Invoke(objects.ToObject<int[]>());
            }

            if (change["packagesRemoved"] is JArray packages)
            {
                LibraryPackagesRemoved?.Invoke(packages.ToObject<int[]>());
            }

            if (change["resourcesRemoved"] is JArray resources)
            {
                LibraryResourcesRemoved?.Invoke(resources.ToObject<int[]>());
            }
        }
    }
}
