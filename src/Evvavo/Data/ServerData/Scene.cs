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
        /// <summary>The id that scene logic loads the scene by (Scene.Load).</summary>
        public string Sid;
        /// <summary>The scene's logic plug-in (an assembly name), if it has logic.</summary>
        public string LogicAssembly;
        public List<SceneObjectDto> SceneObjects = new List<SceneObjectDto>();
    }
}
