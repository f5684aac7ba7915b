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

        /// <summary>The object's behaviour of that kind (motion, rotation, physics...), or null.</summary>
        public T GetBehaviour<T>() where T : Component => _gameObject.GetComponent<T>();

        /// <summary>Shows the object with its children and runs their logic.</summary>
        public void Activate() => _gameObject.SetActive(true);

        /// <summary>Hides the object with its children and stops their logic.</summary>
        public void Deactivate() => _gameObject.SetActive(false);
    }
}
