using UnityEngine;

namespace Varwin.Public
{
    /// <summary>
    /// The object component: the part of a spawned object that its type's logic and the VR
    /// interactions work through.
    /// </summary>
    public class VarwinObject : MonoBehaviour
    {
        private bool _isObjectActive = true;

        /// <summary>
        /// The object and its children are shown and their logic runs.
        /// </summary>
        public bool IsObjectEnabled
        {
            get => gameObject.activeSelf;
            set => gameObject.SetActive(value);
        }

        /// <summary>
        /// The object and its children are shown; their logic is left as it is.
        /// </summary>
        public bool IsObjectActive
        {
            get => _isObjectActive;
            set
            {
                _isObjectActive = value;
                foreach (Renderer rendererInChildren in GetComponentsInChildren<Renderer>(true))
                {
                    rendererInChildren.enabled = value;
                }
            }
        }

        public bool GrabEnabled { get; set; } = true;

        public bool UseEnabled { get; set; } = true;

        public bool TouchEnabled { get; set; } = true;
    }
}
