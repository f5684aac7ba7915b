// Stand-in of the platform's backend server: answers the client's GraphQL queries over HTTP on
// 127.0.0.1 from the JSON files of its data folder, serves the images under data/files and
// reports library changes (made through /admin/...) as events.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading.Tasks;

namespace PlatformServer
{
    /// <summary>
    /// Library objects are those of every project file and library file of the data folder (the
    /// first of each guid kept), ordered by id; a page's cursor is the id of its last object.
    /// </summary>
    public class LibraryServer : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();
        private readonly string _files;
        private readonly List<JsonObject> _projects = new List<JsonObject>();
        private readonly List<JsonObject> _objects = new List<JsonObject>();
        private readonly List<JsonObject> _resources = new List<JsonObject>();
        private readonly List<JsonObject> _events = new List<JsonObject>();

        public string Url { get; }

        public LibraryServer(string dataFolder, int port = 0)
        {
            _files = Path.GetFullPath(Path.Combine(dataFolder, "files"));
            foreach (string file in Directory.GetFiles(dataFolder, "*.json").OrderBy(x => x))
            {
                JsonObject data = JsonNode.Parse(File.ReadAllText(file)).AsObject();
                if (data["ProjectId"] != null)
                {
                    _projects.Add(data);
                }

                foreach (JsonObject item in Items(data, "Objects").Where(x => _objects.All(y => Str(y, "Guid") != Str(x, "Guid"))))
                {
                    _objects.Add(WithDefaults(item));
                }

                _resources.AddRange(Items(data, "Resources"));
            }

            _objects.Sort((a, b) => Int(a, "Id").CompareTo(Int(b, "Id")));
            if (port == 0)
            {
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                port = ((IPEndPoint) probe.LocalEndpoint).Port;
                probe.Stop();
            }

            Url = $"http://127.0.0.1:{port}";
            _listener.Prefixes.Add(Url + "/");
        }

        public void Start()
        {
            _listener.Start();
            Task.Run(async () =>
            {
                while (_listener.IsListening)
                {
                    HttpListenerContext context;
                    try
                    {
                        context = await _listener.GetContextAsync();
                    }
                    catch (Exception) when (!_listener.IsListening)
                    {
                        return;
                    }

                    _ = Task.Run(() => Answer(context));
                }
            });
        }

        public void Dispose() => _listener.Close();

        private void Answer(HttpListenerContext context)
        {
            string path = context.Request.Url.AbsolutePath;
            byte[] answer = null;
            string type = "application/json";
            bool bad = false;
            lock (_events)
            {
                if (path.StartsWith("/files/"))
                {
                    string file = Path.GetFullPath(Path.Combine(_files, path.Substring(7)));
                    answer = file.StartsWith(_files) && File.Exists(file) ? File.ReadAllBytes(file) : null;
                    type = "image/png";
                }
                else if (path == "/events")
                {
                    int after = int.TryParse(context.Request.QueryString["after"], out int id) ? id : 0;
                    answer = Json(new JsonArray(_events.Where(x => Int(x, "id") > after).Select(x => x.DeepClone()).ToArray()));
                }
                else if (context.Request.HttpMethod == "POST")
                {
                    try
                    {
                        JsonObject body = JsonNode.Parse(new StreamReader(context.Request.InputStream).ReadToEnd()).AsObject();
                        answer = path == "/graphql"
                            ? Json(new JsonObject { ["data"] = new JsonObject { [Str(body, "operationName")] = Query(Str(body, "operationName"), body["variables"]?.AsObject() ?? new JsonObject()) } })
                            : path.StartsWith("/admin/") ? Json(Admin(path.Substring(7), body)) : null;
                    }
                    catch (Exception)
                    {
                        // A body that is not a JSON object, a query without operationName, a change naming
                        // an object that is not there or an id that is not a number.
                        bad = true;
                    }
                }
            }

            context.Response.StatusCode = bad ? 400 : answer == null ? 404 : 200;
            context.Response.ContentType = type;
            context.Response.OutputStream.Write(answer ?? Array.Empty<byte>());
            context.Response.Close();
        }

        private JsonNode Query(string operation, JsonObject variables)
        {
            string filter = Str(variables, "filter");
            string after = Str(variables, "after");
            int first = variables["first"] is JsonNode f ? (int) f : 50;
            switch (operation)
            {
                case "libraryObjects":
                    string[] roots = (variables["rootGuids"] as JsonArray ?? new JsonArray()).Select(x => (string) x).ToArray();
                    return Page(_objects.Where(x => roots.Length > 0
                        ? roots.Contains(Str(x, "RootGuid"))
                        : !Bool(x, "Embedded") && (!Bool(variables, "mobileReady") || Bool(x, "MobileReady")) && Named(x, filter)), first, after);
                case "libraryObjectsCount":
                    return _objects.Count(x => !Bool(x, "Embedded"));
                case "resources":
                    return Page(_resources.Where(x => (Str(x, "Format") ?? "").StartsWith(Str(variables, "kind") + "/") && Named(x, filter)), first, after);
                case "resource":
                    return _resources.FirstOrDefault(x => Str(x, "Guid") == Str(variables, "guid"))?.DeepClone();
                case "objectsBehaviours":
                    // Objects of the project whose behaviours differ from those of their library object.
                    return new JsonArray(ProjectObjects(variables)
                        .Where(x => _objects.FirstOrDefault(y => Str(y, "Guid") == Str(x, "Guid")) is JsonObject o && o["Behaviours"]?.ToJsonString() != x["Behaviours"]?.ToJsonString())
                        .Select(x => (JsonNode) Int(x, "Id")).ToArray());
                case "projectObjectsHasUpdates":
                    // A library object of the same root as a project's object but of another version.
                    return ProjectObjects(variables).Any(x => _objects.Any(y => Str(y, "RootGuid") == (Str(x, "RootGuid") ?? Str(x, "Guid")) && Str(y, "Guid") != Str(x, "Guid")));
                default:
                    return null;
            }
        }

        /// <summary>
        /// remove: {"objects": [ids], "packages": [ids], "resources": [ids]}; rename: {"id", "name"};
        /// replace: {"guid", "newGuid"}; add: a library object. Each change is kept as an event for the client's listener.
        /// </summary>
        private JsonNode Admin(string operation, JsonObject body)
        {
            var change = new JsonObject { ["id"] = _events.Count + 1 };
            switch (operation)
            {
                case "remove":
                    int[] objects = Ids(body, "objects"), packages = Ids(body, "packages"), resources = Ids(body, "resources");
                    _objects.RemoveAll(x => objects.Contains(Int(x, "Id")) || Items(x, "Packages").Any(p => packages.Contains(Int(p, "Id"))));
                    _resources.RemoveAll(x => resources.Contains(Int(x, "Id")));
                    change["objectsRemoved"] = body["objects"]?.DeepClone();
                    change["packagesRemoved"] = body["packages"]?.DeepClone();
                    change["resourcesRemoved"] = body["resources"]?.DeepClone();
                    break;
                case "rename":
                    JsonObject item = _objects.First(x => Int(x, "Id") == Int(body, "id"));
                    item["Name"] = new JsonObject { ["en"] = Str(body, "name") };
                    change["objectsUpdated"] = new JsonArray(new JsonObject { ["Id"] = Int(body, "id"), ["Name"] = Str(body, "name") });
                    break;
                case "replace":
                    // The project's objects of one version take another version of the library.
                    foreach (JsonObject projectObject in _projects.SelectMany(x => Items(x, "Objects")).Where(x => Str(x, "Guid") == Str(body, "guid")))
                    {
                        projectObject["Guid"] = Str(body, "newGuid");
                    }

                    change["itemsReplaced"] = true;
                    break;
                case "add":
                    _objects.Add(WithDefaults((JsonObject) body.DeepClone()));
                    _objects.Sort((a, b) => Int(a, "Id").CompareTo(Int(b, "Id")));
                    change["itemCreated"] = true;
                    break;
                default:
                    return null;
            }

            _events.Add(change);
            return change.DeepClone();
        }

        /// <summary>The loader's defaults: an object without a root guid is its own root; the common icon.</summary>
        private static JsonObject WithDefaults(JsonObject item)
        {
            item["RootGuid"] ??= Str(item, "Guid");
            item["IconResource"] ??= "/files/icon.png";
            return item;
        }

        private IEnumerable<JsonObject> ProjectObjects(JsonObject variables) =>
            _projects.Where(x => Int(x, "ProjectId") == Int(variables, "projectId")).SelectMany(x => Items(x, "Objects"));

        private static JsonObject Page(IEnumerable<JsonObject> items, int first, string after)
        {
            int from = int.TryParse(after, out int id) ? id : int.MinValue;
            List<JsonObject> page = items.Where(x => Int(x, "Id") > from).ToList();
            JsonObject[] shown = page.Take(first).ToArray();
            return new JsonObject
            {
                ["edges"] = new JsonArray(shown.Select(x => (JsonNode) new JsonObject { ["node"] = x.DeepClone() }).ToArray()),
                ["pageInfo"] = new JsonObject { ["endCursor"] = shown.Length > 0 ? Int(shown.Last(), "Id").ToString() : after, ["hasNextPage"] = page.Count > first }
            };
        }

        private static bool Named(JsonObject item, string filter) =>
            string.IsNullOrEmpty(filter) || item["Name"] is JsonObject names && names.Any(x => x.Value != null && ((string) x.Value).Contains(filter, StringComparison.OrdinalIgnoreCase));

        private static IEnumerable<JsonObject> Items(JsonObject data, string key) => (data[key] as JsonArray ?? new JsonArray()).OfType<JsonObject>();

        private static int[] Ids(JsonObject data, string key) => (data[key] as JsonArray ?? new JsonArray()).Select(x => (int) x).ToArray();

        private static string Str(JsonObject data, string key) => data[key]?.ToString();

        private static int Int(JsonObject data, string key) => data[key] is JsonNode x ? (int) x : 0;

        private static bool Bool(JsonObject data, string key) => data[key] is JsonNode x && (bool) x;

        private static byte[] Json(JsonNode node) => node == null ? null : Encoding.UTF8.GetBytes(node.ToJsonString());
    }
}
