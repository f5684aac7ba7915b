using System.Collections.Generic;
using Evvavo.Models.Data;

namespace Evvavo.Data.ServerData
{
    /// <summary>
    /// One object of a scene: its instance id, name, library object, parent, local transform, the
    /// inspector's header toggles, and the values and resources (guids) set in the inspector, by
    /// property name.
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
        public bool IsActive = true;
        public bool LockChildren;
        public bool SelectableInEditor = true;
        public bool EnableInLogicEditor = true;
        public Dictionary<string, object> InspectorValues = new Dictionary<string, object>();
        public Dictionary<string, string> Resources = new Dictionary<string, string>();
    }
}
