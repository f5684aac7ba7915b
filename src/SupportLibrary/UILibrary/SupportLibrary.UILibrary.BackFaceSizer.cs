/*
 * Keeps this object's RectTransform size equal to the size that the assigned RectCollider reports,
 * subscribing to its RectSizeChanged event only while this component is enabled.
 */
using UnityEngine;

namespace SupportLibrary.UILibrary
{
    public class BackFaceSizer : MonoBehaviour
    {
        // fields

        [SerializeField]
        private RectCollider _mainRect;


        /// <summary>
        /// Null when this object's transform is not a RectTransform.
        /// </summary>
        private RectTransform _backFace;

        // Unity events

        private void Awake() =>
            _backFace = transform as RectTransform;
        /// <summary>
        /// _mainRect must be assigned in the inspector, or enabling throws.
        /// </summary>
        private void OnEnable() =>
            _mainRect.RectSizeChanged += MainRectOnRectSizeChanged;

        private void OnDisable() =>
            _mainRect.RectSizeChanged -= MainRectOnRectSizeChanged;

        // private methods

        private void MainRectOnRectSizeChanged(Vector2 size) => _backFace.sizeDelta = size;
    }
}
