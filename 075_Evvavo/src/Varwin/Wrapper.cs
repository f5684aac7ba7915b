using Evvavo;
using UnityEngine;
using Varwin.Public;

namespace Varwin
{
    /// <summary>
    /// The object as scene logic sees it: each type's generated wrapper derives from this.
    /// </summary>
    public class Wrapper
    {
        private readonly GameObject _gameObject;

        public VarwinObjectDescriptor VarwinObjectDescriptor { get; set; }

        /// <summary>
        /// The first object component found under the descriptor.
        /// </summary>
        public VarwinObject VarwinObject_0 { get; set; }

        public VarwinObject VarwinObject
        {
            get => VarwinObject_0;
            set => VarwinObject_0 = value;
        }

        public Wrapper(GameObject gameObject)
        {
            _gameObject = gameObject;
        }

        public GameObject GetGameObject() => _gameObject;

        public ObjectController GetObjectController() => GameStateData.GetObjectController(_gameObject);
    }
}
