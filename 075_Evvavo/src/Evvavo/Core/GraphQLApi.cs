using System.Collections.Generic;

namespace Evvavo.Core
{
    /// <summary>
    /// The client of the platform's backend. Only the editor's request is here; the library
    /// panels' requests join with them (issue 12).
    /// </summary>
    public static class GraphQLApi
    {
        /// <summary>
        /// Yields the library ids of the project's objects whose behaviours on the server differ
        /// from the client's. The stand-in server serves the client's own objects, so none differ.
        /// </summary>
        public static IEnumerator<List<int>> GetObjectsBehaviours(int projectId)
        {
            yield return new List<int>();
        }
    }
}
