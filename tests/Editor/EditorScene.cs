using System.IO;
using System.Linq;
using Evvavo;
using Newtonsoft.Json.Linq;

namespace PlatformTests
{
    /// <summary>
    /// A project opened by the start in edit mode, with the backend stand-in: Table (id 1) before
    /// the editor camera (which starts at the origin, looking along z), Cup (2) on it, Chair (3) to
    /// its right.
    /// </summary>
    public static class EditorScene
    {
        public const string TileType = "Varwin.Types.SMEnvPathTile01_9dc5ac5a13264bbc85adbdbf74535d2f.SMEnvPathTile01";

        /// <summary>The objects' places on the screen.</summary>
        public const string Table = "960 540", Cup = "960 727", Chair = "1334 540", Nothing = "960 200";

        /// <summary>
        /// Writes the project, its objects of the given type (the Table with the given JSON
        /// members), and opens it; returns the project file.
        /// </summary>
        public static string Open(string type = TileType, string table = "")
        {
            Backend.Start();
            string file = Path.Combine(Directory.CreateTempSubdirectory("editor").FullName, "project.json");
            File.WriteAllText(file, JObject.Parse($"{{ProjectId: 1, Objects: [{{Id: 1, Name: {{en: 'Tile'}}, Type: '{type}'}}], Scenes: [{{Id: 1, Name: 'Editor scene', SceneObjects: [" +
                $"{{InstanceId: 1, Name: 'Table', ObjectId: 1, Transform: {{PositionDT: {{z: 5}}}}, {table}}}, " +
                "{InstanceId: 2, Name: 'Cup', ObjectId: 1, ParentId: 1, Transform: {PositionDT: {y: 1}}}," +
                "{InstanceId: 3, Name: 'Chair', ObjectId: 1, Transform: {PositionDT: {x: 2, z: 5}}}]}]}").ToString());
            Client.Start(file, "--mode", "edit", "--api", Settings.Instance.ApiHost);
            return file;
        }

        /// <summary>The line of show that starts so (the first one), without its indent.</summary>
        public static string Line(string start) => Client.Type("show").Split('\n').Select(x => x.Trim()).FirstOrDefault(x => x.StartsWith(start));
    }
}
