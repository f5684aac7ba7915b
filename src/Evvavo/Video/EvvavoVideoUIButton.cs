/*
 * Makes a UI element into a pointer-driven button: hovering swaps the frame color, and a click
 * toggles its state and plays a short scale-up-and-back animation. When switchable, each toggle
 * swaps the icon sprite and raises ClickedOn or ClickedOff before flipping IsOn. OnPointerClick
 * also raises Clicked afterwards. SwitchIfOn and SwitchIfOff run the same toggle only from the
 * matching state, and an optional per-frame step keeps the box collider sized to the icon.
 */
using UnityEngine;
using UnityEngine.UI;
using Evvavo.Public;
using Evvavo.Video.Tweeening;

namespace Evvavo.Video
{
    [RequireComponent(typeof(BoxCollider))]
    public class EvvavoVideoUIButton : MonoBehaviour, IPointerClickAware, IEvvavoInputAware, IPointerInAware, IPointerOutAware
    {
        /// <summary>
        /// Changes only in SwitchSilent when _isSwitchable is set, so a non-switchable button stays
        /// off.
        /// </summary>
        public bool IsOn { get; private set; }

        [SerializeField] private BoxCollider _collider;
        [SerializeField] private Image _iconImage;
        [SerializeField] private Image _frameImage;
        [SerializeField] private bool _adjustColliderSize = false;
        [SerializeField] private float _colliderDepth = 10f;

        [Header("Color properties")] 
        [SerializeField] private Color _defaultColor;
        [SerializeField] private Color _hoveredColor;
        
        [Header("Switchable properties")] 
        [SerializeField] private bool _isSwitchable;
        [SerializeField] private Sprite _spriteA;
        [SerializeField] private Sprite _spriteB;
        
        [Header("Animation settings")] 
        [SerializeField] private float _clickAnimationTime = 0.5f;
        [SerializeField] private float _clickAnimationScaleMod = 1.1f;
        [SerializeField] private Ease _clickAnimationEase = Ease.EaseInOutCubic;

        [Header("Events")] 
        public UnityEngine.Events.UnityEvent Clicked;

        [Header("Switchable events")] 
        public UnityEngine.Events.UnityEvent ClickedOn;
        public UnityEngine.Events.UnityEvent ClickedOff;
        
        private bool _isAnimating;

        private void Awake()
        {
            // Missing references fall back to components on this same object; RequireComponent
            // keeps a BoxCollider present.
            if (!_collider)
            {
                _collider = GetComponent<BoxCollider>();
            }

            if (!_frameImage)
            {
                _frameImage = GetComponent<Image>();
            }
        }

        private void Update()
        {
            if (_adjustColliderSize)
            {
                // Resizes every frame so the clickable box follows the icon's rect; e.g. a 40x30
                // icon with depth 10 gives a 40x30x10 collider.
                _collider.size = (Vector3) _iconImage.rectTransform.rect.size + new Vector3(0, 0, _colliderDepth);
            }
        }

        public void OnPointerClick()
        {
            // Clicks are ignored entirely, with no toggle and no event, when the desktop editor
            // flag is set.
            if (ProjectData.IsDesktopEditor)
            {
                return;
            }

            SwitchSilent();
            Clicked?.Invoke();
        }

        /// <summary>
        /// Switch state of a button if it is on (callback will be triggered).
        /// </summary>
        public void SwitchIfOn()
        {
            // For a non-switchable button IsOn stays false, so this never acts, while SwitchIfOff
            // always plays the animation.
            if (IsOn)
            {
                SwitchSilent();
            }
        }
        
        /// <summary>
        /// Switch state of a button if it is off (callback will be triggered).
        /// </summary>
        public void SwitchIfOff()
        {
            if (!IsOn)
            {
                SwitchSilent();
            }
        }

        /// <summary>
        /// Switch state of a button (callback will be triggered).
        /// </summary>
        public void SwitchSilent()
        {
            if (_isSwitchable)
            {
                // Sprite A marks the on state and sprite B the off state; the events fire before
                // IsOn flips, so listeners still read the old value.
                if (IsOn)
                {
                    _iconImage.sprite = _spriteB;
                    ClickedOff?.Invoke();
                }
                else
                {
                    _iconImage.sprite = _spriteA;
                    ClickedOn?.Invoke();
                }

                IsOn = !IsOn;
            }

            // The state switch above happens even mid-animation; only the tween is skipped, since
            // starting from an already enlarged scale would make the button grow.
            if (_isAnimating)
            {
                return;
            }

            _isAnimating = true;

            var sourceScale = transform.localScale;
            var targetScale = sourceScale * _clickAnimationScaleMod;

            // Each half takes half the time: with 0.5 s and 1.1, scale 1 grows to 1.1 in 0.25 s
            // and returns to 1 in 0.25 s, and the flag clears only after the return.
            Tween.TweenScale(gameObject, sourceScale, targetScale, _clickAnimationTime / 2, _clickAnimationEase, () =>
            {
                Tween.TweenScale(gameObject, targetScale, sourceScale, _clickAnimationTime / 2, _clickAnimationEase,
                    () =>
                    {
                        _isAnimating = false;
                    });
            });
        }

        public void OnPointerIn()
        {
            // Hover and exit only change the frame image's color, never the icon.
            _frameImage.color = _hoveredColor;
        }

        public void OnPointerOut()
        {
            _frameImage.color = _defaultColor;
        }
    }
}
