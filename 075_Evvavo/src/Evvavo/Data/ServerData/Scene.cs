using System.Collections.Generic;


namespace Evvavo.Data.ServerData
{
    public class Scene
    {
        public int Id;
        public string Name;
        public List<SceneObjectDto> SceneObjects = new List<SceneObjectDto>();
    }
}
