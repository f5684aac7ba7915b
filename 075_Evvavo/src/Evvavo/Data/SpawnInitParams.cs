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
        public int IdInstance;
        public int IdScene;
        public int? ParentId;
        public string Name;
        public Dictionary<int, TransformDT> Transforms;
    }
}
