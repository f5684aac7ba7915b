using Evvavo.Models.Data;

namespace Evvavo.Data.ServerData
{
    /// <summary>
    /// One object of a scene: its instance id, name, library object, parent and local transform.
    /// </summary>
    public class SceneObjectDto
    {
        public int InstanceId;
        public string Name;
        public string VariableName;
        public int ObjectId;
        public int? ParentId;
        public int Index = -1;
        public TransformDT Transform = new TransformDT();
    }
}
