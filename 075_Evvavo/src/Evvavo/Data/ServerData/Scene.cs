using System.Collections.Generic;


namespace Evvavo.Data.ServerData
{
    public class Scene
    {
        public int Id;
        public string Name;
        public int SceneTemplateId;

        /// <summary>
        /// The scene's Python logic file, relative to the project file; none when empty.
        /// </summary>
        public string PythonLogic;
        public SceneData Data;
        public List<SceneObjectDto> SceneObjects = new List<SceneObjectDto>();
    }
}
