/*
 * Abstract base that gives loading overlays a canvas field, filled from the same object's Canvas
 * on Reset.
 */
using UnityEngine;
using Evvavo.Core;

namespace Evvavo.DesktopEditor
{
    public abstract class BaseLoadingOverlay : MonoBehaviour
    {
        [SerializeField] protected Canvas _canvas;

        protected virtual void Reset()
        {
            _canvas = this.GetComponent<Canvas>();
        }
    }
}
