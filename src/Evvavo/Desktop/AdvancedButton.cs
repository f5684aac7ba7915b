/*
 * Tints several graphics together in response to pointer events and raises a UnityEvent on click.
 * Each pointer handler walks every container and cross-fades its target graphic to a colour taken
 * from that container's own ColorBlock. Enter and exit set a highlight flag, and that flag decides
 * whether releasing the pointer goes back to the highlighted colour or the normal colour.
 */
using SmartLocalization.Editor;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Evvavo;

namespace Evvavo.Desktop
{
    public class AdvancedButton : MonoBehaviour, IPointerUpHandler, IPointerDownHandler, IPointerExitHandler, IPointerEnterHandler, IPointerClickHandler
    {
        /// <summary>
        /// Set on pointer enter and cleared on exit, so that OnPointerUp knows whether the pointer
        /// is still over the button.
        /// </summary>
        private bool _isHighlighted;

        public GraphicTintContainer[] Containers;
        public UnityEngine.Events.UnityEvent Clicked;
        
        private void OnEnable()
        {
            foreach (var container in Containers)
            {
                var target = container.TargetGraphic;
                var color = container.ColorBlock.normalColor;

                // A zero duration snaps every target straight to its normal colour on enable,
                // instead of fading from whatever tint it had when it was last disabled.
                target.CrossFadeColor(color, 0, true, true);
            }
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            foreach (var container in Containers)
            {
                var target = container.TargetGraphic;
                // Release returns to the highlighted colour only while the pointer is still
                // inside. If the pointer left while pressed, OnPointerExit has already cleared the
                // flag and the normal colour is used.
                var color = _isHighlighted ? container.ColorBlock.highlightedColor : container.ColorBlock.normalColor;
                
                // The two trailing true arguments make the fade ignore Time.timeScale and also
                // blend the alpha channel.
                target.CrossFadeColor(color, container.ColorBlock.fadeDuration, true, true);
            }
        }

        public void OnPointerDown(PointerEventData eventData)
        {
            foreach (var container in Containers)
            {
                var target = container.TargetGraphic;
                var color = container.ColorBlock.pressedColor;
                
                target.CrossFadeColor(color, container.ColorBlock.fadeDuration, true, true);
            }
        }
        
        public void OnPointerExit(PointerEventData eventData)
        {
            _isHighlighted = false;
            
            foreach (var container in Containers)
            {
                var target = container.TargetGraphic;
                var color = container.ColorBlock.normalColor;

                target.CrossFadeColor(color, container.ColorBlock.fadeDuration, true, true);
            }
        }

        public void OnPointerEnter(PointerEventData eventData)
        {
            _isHighlighted = true;
            
            foreach (var container in Containers)
            {
                var target = container.TargetGraphic;
                var color = container.ColorBlock.highlightedColor;
                
                target.CrossFadeColor(color, container.ColorBlock.fadeDuration, true, true);
            }

        }

        public void OnPointerClick(PointerEventData eventData)
        {
            // The null-conditional call skips invocation when no event object is assigned.
            Clicked?.Invoke();
        }
    }
    
}
