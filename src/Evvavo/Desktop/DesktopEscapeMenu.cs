/*
 * A singleton escape menu that persists across scene loads. It slides down from above while fading
 * in. It can also slide its menu panel sideways to reveal a settings panel. Static entry points
 * route to the one instance. Show, hide, open-settings and close-settings each keep a Coroutine
 * handle: starting one stops its opposite, and a repeat request is ignored while one is running.
 * All four go through MoveCoroutineWithAlpha, which eases a position and an alpha together over
 * AnimationDuration and then runs a callback. Hiding clears the overlay status and returns the
 * settings panel to its closed state.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace Evvavo.Desktop
{
    public class DesktopEscapeMenu : MonoBehaviour
    {
        /// <summary>
        /// Set by the first instance to Awake; the static members dereference it without a check,
        /// so they rely on that Awake having run.
        /// </summary>
        private static DesktopEscapeMenu _instance;
        public float AnimationDuration = 0.3f;
        public CanvasGroup Canvas;
        public RectTransform MainContainer;
        public RectTransform MenuContainer;
        public RectTransform SettingsContainer;
        public CanvasGroup SettingsContainerCanvasGroup;
        
        private Coroutine _hideCoroutine;
        private Coroutine _showCoroutine;
        private Coroutine _openSettingsCoroutine;
        private Coroutine _closeSettingsCoroutine;

        /// <summary>
        /// Tracks the Canvas object's active flag, which stays true through the hide animation
        /// until its callback turns it off, so Show does nothing while a hide is still running.
        /// </summary>
        public static bool IsActive => _instance.Canvas.gameObject.activeSelf;

        private void Awake()
        {
            if (_instance)
            {
                // DestroyImmediate removes the duplicate at once, and the return keeps it from
                // replacing _instance.
                DestroyImmediate(gameObject);
                return;
            }
            
            _instance = this;
            DontDestroyOnLoad(gameObject);
        }

        public static void Show()
        {
            if(IsActive)
                return;
            
            _instance.ShowPopup();
        }

        public static void OpenSettingsWindow()
        {
            if(IsActive)
                return;
            
            _instance.ShowPopup();
            
            // Runs alongside the show animation that ShowPopup has just started.
            _instance.StartCoroutine(_instance.OpenSettingsWindowCoroutine());
        }

        private IEnumerator OpenSettingsWindowCoroutine()
        {
            // Ten end-of-frame waits pass before the settings panel opens; at 60 fps that is about
            // 0.17 s, still inside the default 0.3 s show.
            for (int i = 0; i < 10; i++)
            {
                yield return new WaitForEndOfFrame();
            }
            _instance.OpenSettings();
        }
        
        /// <summary>
        /// Skips the animation; a running show coroutine is stopped, any hide coroutine keeps running.
        /// </summary>
        public static void HideImmediate()
        {
            if(!IsActive)
                return;
            
            if (_instance._showCoroutine != null)
            {
                _instance.StopCoroutine(_instance._showCoroutine);
                _instance._showCoroutine = null;
            }
            _instance.Canvas.gameObject.SetActive(false);
            // Cleared immediately here, where an animated hide clears it only in its completion
            // callback.
            ProjectData.OnUIOverlapStatusChanged(false);
            if (_instance.SettingsContainer.gameObject.activeSelf)
            {
                _instance.ResetSettingsWindow();
            }
        }
        
        public static void Hide()
        {
            if(!IsActive)
                return;
            
            _instance.HidePopup();
        }

        private void HidePopup()
        {
            // A hide already in progress turns repeated calls into no-ops.
            if (_hideCoroutine != null)
                return;

            if (_showCoroutine != null)
            {
                // Stopping the show lets the hide start from wherever the panel is mid-slide.
                StopCoroutine(_showCoroutine);
                _showCoroutine = null;
            }

            var targetPosition = MainContainer.anchoredPosition;
            // The target y equals the container's height, so a 400-unit-tall panel slides up to y
            // 400, one full height above its resting y of 0.
            targetPosition.y = MainContainer.rect.height;
            
            _hideCoroutine = StartCoroutine(MoveCoroutineWithAlpha(MainContainer, targetPosition, Canvas, 0, () =>
            {
                Canvas.gameObject.SetActive(false);
                _hideCoroutine = null;
                ProjectData.OnUIOverlapStatusChanged(false);
                if (SettingsContainer.gameObject.activeSelf)
                {
                    ResetSettingsWindow();
                }
            }));
        }

        /// <summary>
        /// Puts the menu panel back at x 0 and hides the settings panel at zero alpha, which is the
        /// closed state OpenSettings starts from.
        /// </summary>
        private void ResetSettingsWindow()
        {
            var position = MenuContainer.anchoredPosition;
            position.x = 0;
            MenuContainer.anchoredPosition = position;
            SettingsContainer.gameObject.SetActive(false);
            SettingsContainerCanvasGroup.alpha = 0;
        }

        private void ShowPopup()
        {
            if (_showCoroutine != null) 
                return;

            // The panel is snapped to its hidden start position only when the canvas was inactive;
            // if a hide was running, the show reverses from the panel's current position.
            var needToAnimate = !Canvas.gameObject.activeSelf;
            Canvas.gameObject.SetActive(true);

            if (needToAnimate)
            {
                var startPosition = MainContainer.anchoredPosition;
                startPosition.y = MainContainer.rect.height;
                MainContainer.anchoredPosition = startPosition;
            }

            if (_hideCoroutine != null)
            {
                StopCoroutine(_hideCoroutine);
                _hideCoroutine = null;
            }
            
            // Overlap is reported as on when the show starts, but reported as off only once a hide
            // has finished.
            ProjectData.OnUIOverlapStatusChanged(true);
            
            var targetPosition = MainContainer.anchoredPosition;
            targetPosition.y = 0;
            
            _showCoroutine = StartCoroutine(MoveCoroutineWithAlpha(MainContainer, targetPosition, Canvas, 1, () =>
            {
                _showCoroutine = null;
            }));
        }

        /// <summary>
        /// Start position and alpha are captured when the animation starts, so an interrupted
        /// animation continues from the current state. Both values are driven by the same eased
        /// progress, elapsed time divided by AnimationDuration.
        /// </summary>
        private IEnumerator MoveCoroutineWithAlpha(RectTransform targetTransform, Vector2 targetPosition, CanvasGroup targetCanvasGroup, float targetAlpha, System.Action callback)
        {
            var startAnchoredPosition = targetTransform.anchoredPosition;
            var startAlpha = targetCanvasGroup.alpha;
            float time = 0;

            while (time < AnimationDuration)
            {
                time += Time.deltaTime;
                targetTransform.anchoredPosition = 
                    Vector2.Lerp(startAnchoredPosition, targetPosition, EaseInOut(time / AnimationDuration));

                targetCanvasGroup.alpha =
                    Mathf.Lerp(startAlpha, targetAlpha, EaseInOut(time / AnimationDuration));
                
                yield return new WaitForEndOfFrame();
            }

            // Assigning the exact targets after the loop makes the end state independent of frame
            // timing.
            targetTransform.anchoredPosition = targetPosition;
            targetCanvasGroup.alpha = targetAlpha;
            callback?.Invoke();
        }
        
        public void SwitchSettings()
        {
            // CloseSettings leaves the panel active until its fade ends, so a second click during
            // a close reopens it.
            if (SettingsContainer.gameObject.activeSelf)
            {
                CloseSettings();
                return;
            }

            OpenSettings();
        }
        
        private void OpenSettings()
        {
            if (_closeSettingsCoroutine != null)
            {
                StopCoroutine(_closeSettingsCoroutine);
                _closeSettingsCoroutine = null;
            }
            
            if (_openSettingsCoroutine != null)
                return;
        
            SettingsContainer.gameObject.SetActive(true);
            // Rebuilding the layout right after activation makes the rect sizes read below
            // current.
            LayoutRebuilder.ForceRebuildLayoutImmediate(SettingsContainer);
            var settingsPosition = SettingsContainer.anchoredPosition;
            // Centres the settings panel vertically against the menu: with heights 600 and 400, y
            // = -(600 - 400) / 2 = -100.
            settingsPosition.y = -(SettingsContainer.rect.height - MenuContainer.rect.height) / 2;
            SettingsContainer.anchoredPosition = settingsPosition;

            var targetPosition = MenuContainer.anchoredPosition;
            // Shifts the menu left by half of each panel's width plus a 10-unit gap: widths 500
            // and 300 give 250 + 150 + 10 = 410.
            targetPosition.x -= SettingsContainer.rect.width / 2 + MenuContainer.rect.width / 2 + 10;
            
            _openSettingsCoroutine = StartCoroutine(MoveCoroutineWithAlpha(MenuContainer, targetPosition, SettingsContainerCanvasGroup, 1, () =>
            {
                _openSettingsCoroutine = null;
            }));
        }
        
        private void CloseSettings()
        {
            if (_openSettingsCoroutine != null)
            {
                StopCoroutine(_openSettingsCoroutine);
                _openSettingsCoroutine = null;
            }

            if (_closeSettingsCoroutine != null)
                return;

            var targetPosition = MenuContainer.anchoredPosition;
            targetPosition.x = 0;
            
            _closeSettingsCoroutine =
                StartCoroutine(
                    MoveCoroutineWithAlpha(
                        MenuContainer,
                        targetPosition,
                        SettingsContainerCanvasGroup,
                        0,
                        () =>
                        {
                            // The panel is deactivated only after its fade-out completes.
                            SettingsContainer.gameObject.SetActive(false);
                            _closeSettingsCoroutine = null;
                        }
                    )
                );
        }
        
        /// <summary>
        /// A piecewise quadratic ease-in-out: t 0.25 gives 0.125, t 0.5 gives 0.5, t 0.75 gives 2 *
        /// 0.25 * 0.75 + 0.5 = 0.875, and t 1 gives 1.
        /// </summary>
        private float EaseInOut(float t)
        {
            if (t <= 0.5f)
            {
                // 2 * t * t
                return t * t * 2;
            }
            else
            {
                // 2 * (t - 0.5f) * (1 - (t - 0.5f)) + 0.5f
                float tshifted = t - 0.5f;
                return 2 * tshifted * (1 - tshifted) + 0.5f;
            }
        }
    }
}
