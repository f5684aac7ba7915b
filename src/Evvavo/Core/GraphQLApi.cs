using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Evvavo.Data.ServerData;
using Evvavo.GraphQL.Types;
using LibraryObjects = Evvavo.GraphQL.Types.LibraryObjectsData.LibraryObjectResponseData.LibraryObjects;

namespace Evvavo.Core
{
    /// <summary>
    /// The client of the platform's backend: GraphQL queries posted to Settings.ApiHost/graphql.
    /// </summary>
    public static class GraphQLApi
    {
        /// <summary>
        /// A single client is reused for every query.
        /// </summary>
        public static readonly HttpClient Http = new HttpClient();

        /// <summary>
        /// The endCursor returned is meant to be passed back as `after` to get the next page.
        /// </summary>
        private const string LibraryObjectFields = "edges { node { Id Guid RootGuid Name Type Paid Embedded IconResource Packages { Id } } } pageInfo { endCursor }";
        private const string ResourceFields = "Id Guid Name Format Preview";

        public static string AccessToken { get; set; }
        public static string RefreshToken { get; set; }
        public static int WorkspaceId { get; set; }

        public static Task<LibraryObjects> GetLibraryObjects(int sceneId, string filter, bool mobileReady, int first, string after, string[] rootGuids = null) =>
            Query<LibraryObjects>("libraryObjects", "$sceneId: Int, $filter: String, $mobileReady: Boolean, $first: Int, $after: String, $rootGuids: [String]", LibraryObjectFields,
                new { sceneId, filter, mobileReady, first, after, rootGuids });

        /// <summary>
        /// With no parameters the query has no arguments and no selection set, just the scalar.
        /// </summary>
        public static Task<int> GetLibraryObjectsCount() => Query<int>("libraryObjectsCount", null, null, new { });

        public static Task<Resources> GetResources(string filter, int first, string after, ResourceRequestType type) =>
            Query<Resources>("resources", "$filter: String, $first: Int, $after: String, $kind: String", $"edges {{ node {{ {ResourceFields} }} }} pageInfo {{ endCursor }}",
                new { filter, first, after, kind = new[] { "image", "model", "audio", "video" }[(int) type] });

        /// <summary>
        /// An unknown guid gives a resource with an empty Guid.
        /// </summary>
        public static async Task<ResourceDto> GetResourceByGuid(string guid) =>
            await Query<ResourceDto>("resource", "$guid: String", ResourceFields, new { guid }) ?? new ResourceDto();

        /// <summary>
        /// Ids of the project's objects whose behaviours differ from their library object's.
        /// </summary>
        public static Task<List<int>> GetObjectsBehaviours(int projectId) => Query<List<int>>("objectsBehaviours", "$projectId: Int", null, new { projectId });

        public static Task<bool> IsProjectObjectsHasUpdates(int projectId, int workspaceId, int sceneId) =>
            Query<bool>("projectObjectsHasUpdates", "$projectId: Int, $workspaceId: Int, $sceneId: Int", null, new { projectId, workspaceId, sceneId });

        /// <summary>
        /// A non-success HTTP status throws; a missing or null field gives default(T): null, 0 or
        /// false.
        /// </summary>
        private static async Task<T> Query<T>(string operation, string parameters, string fields, object variables)
        {
            // "resource" with "$guid: String" and the resource fields gives "query resource($guid:
            // String) { resource(guid: $guid) { Id Guid Name Format Preview } }".
            string query = parameters == null
                ? $"query {operation} {{ {operation} {(fields == null ? "" : $"{{ {fields} }}")} }}"
                : $"query {operation}({parameters}) {{ {operation}({Arguments(parameters)}) {(fields == null ? "" : $"{{ {fields} }}")} }}";
            var request = new HttpRequestMessage(HttpMethod.Post, Settings.Instance.ApiHost + "/graphql")
            {
                Content = new StringContent(JsonConvert.SerializeObject(new { operationName = operation, query, variables }), Encoding.UTF8, "application/json")
            };
            // No Authorization header is sent until a token is set.
            if (!string.IsNullOrEmpty(AccessToken))
            {
                request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", AccessToken);
            }

            HttpResponseMessage response = await Http.SendAsync(request);
            response.EnsureSuccessStatusCode();
            JToken data = JObject.Parse(await response.Content.ReadAsStringAsync())["data"]?[operation];
            return data == null || data.Type == JTokenType.Null ? default : data.ToObject<T>();
        }

        /// <summary>
        /// "$a: Int, $b: String" gives "a: $a, b: $b".
        /// </summary>
        private static string Arguments(string parameters) =>
            string.Join(", ", parameters.Split(", ").Select(x => x.Substring(1, x.IndexOf(':') - 1)).Select(x => $"{x}: ${x}"));
    }
}
