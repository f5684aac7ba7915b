/*
 * Base for popups that expand, wait and collapse. Awake records the width authored in the scene
 * and hides the popup; ErrorPopupCoroutine runs the expand, wait, collapse cycle. The
 * PopupCoroutine handle is cleared when the cycle ends and lets StopAnimationCoroutine cancel it,
 * which OnDestroy does.
 */
using System.Collections;
using TMPro;
using UnityEngine;

namespace Evvavo.UI
{
    /// <summary>
    /// A warning that opens with its message for a few seconds, then shrinks to a small badge
    /// without it.
    /// </summary>
    public abstract class ErrorPopupBase : MonoBehaviour
    {
        [SerializeField] protected GameObject _errorPopupObject;
        [SerializeField] protected TMP_Text _errorMessageText;
        [SerializeField] protected float _expandedTime = 5f;

        private float _expandedWidth;

        protected bool IsExpanded { get; set; }
        protected Coroutine PopupCoroutine { get; set; }
        protected virtual float CollapsedWidth => 40;
        private RectTransform PopupRect => _errorPopupObject.transform as RectTransform;

        protected virtual void Awake()
        {
            // The authored width is the expanded width; without a RectTransform it is 0, and
            // SetWidth never changes anything.
            _expandedWidth = PopupRect ? PopupRect.sizeDelta.x : 0;
            _errorPopupObject.SetActive(false);
        }

        protected virtual void OnDestroy() => StopAnimationCoroutine();

        protected void StopAnimationCoroutine()
        {
            if (PopupCoroutine != null)
            {
                StopCoroutine(PopupCoroutine);
                PopupCoroutine = null;
            }
        }

        /// <summary>
        /// Does not activate the popup, show the text or set IsExpanded; whoever starts it does
        /// those things and stores the Coroutine in PopupCoroutine. WaitForSeconds uses scaled
        /// time.
        /// </summary>
        protected IEnumerator ErrorPopupCoroutine()
        {
            SetWidth(_expandedWidth);
            yield return new WaitForSeconds(_expandedTime);
            _errorMessageText.gameObject.SetActive(false);
            SetWidth(CollapsedWidth);
            IsExpanded = false;
            PopupCoroutine = null;
        }

        private void SetWidth(float width)
        {
            if (PopupRect)
            {
                PopupRect.sizeDelta = new Vector2(width, PopupRect.sizeDelta.y);
            }
        }
    }
}
