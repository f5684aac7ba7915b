/*
 * Carries one object's spawn data for the spawner: its library object, instance and scene ids,
 * parent, transforms, inspector values and resources.
 */
using System.Collections.Generic;
using Evvavo.Models.Data;

namespace Evvavo.Data
{
    /// <summary>
    /// What the spawner needs to put one object into the scene.
    /// </summary>
    public class SpawnInitParams
    {
        public int IdObject;
        /// <summary>
        /// Command.SaveObject keys the saved parameters and the object's id by this value.
        /// </summary>
        public int IdInstance;
        public int IdScene;
        public int IdServer;
        public int? ParentId;
        /// <summary>
        /// -1 by default, as in SceneObjectDto.
        /// </summary>
        public int Index = -1;
        public string Name;
        public string VariableName;
        public string SpawnGuid;
        public Dictionary<int, TransformDT> Transforms;
        public TransformDT LocalTransform;
        /// <summary>
        /// Starts empty, unlike InspectorValues and Resources, which stay null until set.
        /// </summary>
        public List<VirtualObjectInfo> VirtualObjectInfos = new List<VirtualObjectInfo>();
        public bool Duplicated;
        public bool InternalSpawn;
        public bool IsActive = true;
        public bool LockChildren;
        public bool SelectableInEditor = true;
        public bool EnableInLogicEditor = true;
        public Dictionary<string, object> InspectorValues;
        public Dictionary<string, string> Resources;
    }
}
