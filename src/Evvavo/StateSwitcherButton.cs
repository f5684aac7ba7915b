/*
 * Swaps three child objects to show the pointer state: normal when neither hovered nor pressed,
 * highlighted while hovered, and clicked while pressed. The two flags are independent, so
 * highlighted and clicked can be active together.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace Evvavo
{
    public class StateSwitcherButton : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler, IPointerClickHandler, IPointerDownHandler, IPointerUpHandler
    {
        public GameObject NormalState;
        public GameObject HighlightedState;
        public GameObject ClickedState;

        private bool _pointerDowned;
        private bool _pointerEntered;   
    
        /// <summary>
        /// At start both flags are false, so only NormalState is shown.
        /// </summary>
        private void Awake()
        {    
            UpdateVisual();
        }

        public void OnPointerEnter(PointerEventData eventData)
        {
            _pointerEntered = true;
            UpdateVisual();
        }

        public void OnPointerExit(PointerEventData eventData)
        {        
            _pointerEntered = false;
            UpdateVisual();
        }

        /// <summary>
        /// Does nothing; the visuals depend only on enter/exit and down/up.
        /// </summary>
        public void OnPointerClick(PointerEventData eventData)
        {
        }

        public void OnPointerDown(PointerEventData eventData)
        {
            _pointerDowned = true;
            UpdateVisual();
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            _pointerDowned = false;
            UpdateVisual();
        }
    
        /// <summary>
        /// For example, pressing and then dragging off the button leaves entered false and downed
        /// true, so only ClickedState shows until release.
        /// </summary>
        private void UpdateVisual()
        {
            NormalState.SetActive(!_pointerDowned && !_pointerEntered);
            HighlightedState.SetActive(_pointerEntered);
            ClickedState.SetActive(_pointerDowned);
        }
    }
}
