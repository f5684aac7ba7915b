/*
 * Restyles a UI button in response to pointer events raised by its UIButton component. While
 * enabled, it subscribes to the button's pointer and enabled-state events, and each pointer event
 * goes through ProcessPointerAction, which runs every effect in turn. Each effect returns at once
 * unless its Inspector flag is on. The effects share the button's Image, its RectTransform and its
 * caption, plus a cached enabled state and an anchored position captured on enable, which the
 * transform offsets are measured from. Disabling the component unsubscribes and, with the
 * transform effect on, moves the button back to that captured position.
 */
using UnityEngine;
using UnityEngine.UI;

using TMPro;

using Evvavo;
using Varwin.Public;

namespace SupportLibrary.UILibrary.Button
{
    /// <summary>
    /// RequireComponent makes Unity add a UIButton, a RectCollider and an Image alongside this
    /// component, so the lazy GetComponent lookups behind UIButton and ButtonImage have something
    /// to find.
    /// </summary>
    [RequireComponent(typeof(UIButton), typeof(RectCollider), typeof(Image))]
    public class UIButtonAppearance : MonoBehaviour
    {
        #region Audio effect

        /// <summary>
        /// Audio effect
        /// </summary>
        [Header("Audio effect")]
        [SerializeField]
        private bool _audioEffectEnabled;

        /// <summary>
        /// The clips are played through PlayOneShot, so a new clip layers over one still playing
        /// instead of cutting it off.
        /// </summary>
        [Space]
        [SerializeField]
        private AudioSource _audioSource;

        [Space]
        [SerializeField]
        private AudioClip _pointerInAudioClip;

        [SerializeField]
        private AudioClip _pointerOutAudioClip;

        [SerializeField]
        private AudioClip _pointerDownAudioClip;

        [SerializeField]
        private AudioClip _pointerUpAudioClip;

        [SerializeField]
        private AudioClip _pointerClickAudioClip;

        /// <summary>
        /// Chosen for every pointer action while the button is disabled, not only for clicks,
        /// because ProcessAudioEffect tests the enabled state before it looks at the action.
        /// </summary>
        [Space]
        [SerializeField]
        private AudioClip _pointerClickOnDisabledButtonAudioClip;

        #endregion

        #region Color effect

        [Header("Color effect")]
        [SerializeField]
        private bool _colorEffectEnabled;

        /// <summary>
        /// The pointer colors have no Click entry, so a click leaves the image with whatever color
        /// the preceding Up or Down set.
        /// </summary>
        [SerializeField]
        protected Color _pointerInColor;

        [SerializeField]
        protected Color _pointerOutColor;

        [SerializeField]
        protected Color _pointerDownColor;

        [SerializeField]
        protected Color _pointerUpColor;

        /// <summary>
        /// Applied when the button switches to disabled, and for Out and Up while it is disabled;
        /// In and Down keep their own colors even then.
        /// </summary>
        [Space]
        [SerializeField]
        private Color _disabledColor;

        #endregion

        #region Sprite effect

        [Header("Sprite effect")]
        [SerializeField]
        private bool _spriteEffectEnabled;

        [SerializeField]
        protected Sprite _pointerInSprite;

        [SerializeField]
        protected Sprite _pointerOutSprite;

        [SerializeField]
        protected Sprite _pointerDownSprite;

        [SerializeField]
        protected Sprite _pointerUpSprite;

        [Space]
        [SerializeField]
        private Sprite _disabledSprite;

        #endregion

        #region Size effect

        [Header("Size effect")]
        [SerializeField]
        private bool _sizeEffectEnabled;

        [SerializeField]
        private Vector2 _pointerInSize;

        [SerializeField]
        private Vector2 _pointerOutSize;

        [SerializeField]
        private Vector2 _pointerDownSize;

        [SerializeField]
        private Vector2 _pointerUpSize;

        [Space]
        [SerializeField]
        private Vector2 _disabledSize;

        #endregion

        #region Caption

        [Header("Caption")]
        [SerializeField]
        private TextMeshProUGUI _caption;

        /// <summary>
        /// Falls back to the first TextMeshProUGUI found on this object or its children when the
        /// field is unassigned; the result is not cached, so each access searches again.
        /// </summary>
        public TextMeshProUGUI Caption
        {
            get
            {
                if (_caption) return _caption;

                return GetComponentInChildren<TextMeshProUGUI>();
            }
        }

        #endregion

        #region Caption color effect

        [Space]
        [Header("Caption color effect")]
        [SerializeField]
        private bool _textColorEffectEnabled;

        [SerializeField]
        protected Color _pointerInTextColor;

        [SerializeField]
        protected Color _pointerOutTextColor;

        [SerializeField]
        protected Color _pointerDownTextColor;

        [SerializeField]
        protected Color _pointerUpTextColor;

        [Space]
        [SerializeField]
        private Color _disabledTextColor;

        #endregion

        #region Caption effect

        [Header("Caption effect")]
        [SerializeField]
        private bool _captionEffectEnabled;

        /// <summary>
        /// Each caption is looked up by the current language code when an event arrives, so a
        /// language change shows up on the next pointer event.
        /// </summary>
        [Space]
        [SerializeField]
        private LocalizedDictionary<string> _pointerInText;

        [SerializeField]
        private LocalizedDictionary<string> _pointerOutText;

        [SerializeField]
        private LocalizedDictionary<string> _pointerDownText;

        [SerializeField]
        private LocalizedDictionary<string> _pointerUpText;

        [Space]
        [SerializeField]
        private LocalizedDictionary<string> _disabledCaption;

        #endregion

        #region Activity effect

        [Header("Activity effect")]
        [SerializeField]
        private bool _activityEffectEnabled;

        /// <summary>
        /// After any pointer event, each assigned element is active only if it matches that action;
        /// a Click therefore hides all four.
        /// </summary>
        [SerializeField]
        private GameObject _pointerInActiveElement;

        [SerializeField]
        private GameObject _pointerOutActiveElement;

        [SerializeField]
        private GameObject _pointerDownActiveElement;

        [SerializeField]
        private GameObject _pointerUpActiveElement;

        #endregion

        #region Transform effect

        [Header("Transform effect")]
        [SerializeField]
        private bool _transformEffectEnabled;

        /// <summary>
        /// The offsets are added to the position captured on enable rather than to the current
        /// position, so they never accumulate. For example, with a base of (10, 0) and a Down
        /// offset of (0, -2), Down gives (10, -2), and an Up offset of (0, 0) then returns the
        /// button to (10, 0).
        /// </summary>
        [SerializeField]
        private Vector2 _pointerInTransformOffset;

        [SerializeField]
        private Vector2 _pointerOutTransformOffset;

        [SerializeField]
        private Vector2 _pointerDownTransformOffset;

        [SerializeField]
        private Vector2 _pointerUpTransformOffset;

        #endregion

        private Image _buttonImage;
        private Vector2 _buttonAnchoredPosition;
        private UIButton _uiButton;
        /// <summary>
        /// Looked up lazily and cached; the != check uses Unity's overloaded null test, so a
        /// destroyed component triggers a new lookup.
        /// </summary>
        private UIButton UIButton
        {
            get => _uiButton != null ? _uiButton : _uiButton = GetComponent<UIButton>();
        }
        
        protected Image ButtonImage
        {
            get => _buttonImage != null ? _buttonImage : _buttonImage = GetComponent<Image>();
        }

        private RectTransform ThisRect => (RectTransform) transform;
        /// <summary>
        /// Falls back to "en" when there is no Settings instance or its Language is null.
        /// </summary>
        private static string CurrentLocale => Settings.Instance?.Language ?? "en";

        private void OnEnable()
        {
            UIButton.PointerInInternal += UIButtonOnPointerInInternal;
            UIButton.PointerOutInternal += UIButtonOnPointerOutInternal;
            UIButton.PointerDownInternal += UIButtonOnPointerDownInternal;
            UIButton.PointerUpInternal += UIButtonOnPointerUpInternal;
            UIButton.PointerClickInternal += UIButtonOnPointerClickInternal;
            UIButton.EnabledStateChanged += UIButtonOnEnabledStateChanged;
            // Recorded on every enable, so a layout change made while the component was disabled
            // becomes the new base for the offsets.
            _buttonAnchoredPosition = ((RectTransform) transform).anchoredPosition;
        }

        private void OnDisable()
        {
            UIButton.PointerInInternal -= UIButtonOnPointerInInternal;
            UIButton.PointerOutInternal -= UIButtonOnPointerOutInternal;
            UIButton.PointerDownInternal -= UIButtonOnPointerDownInternal;
            UIButton.PointerUpInternal -= UIButtonOnPointerUpInternal;
            UIButton.PointerClickInternal -= UIButtonOnPointerClickInternal;
            UIButton.EnabledStateChanged -= UIButtonOnEnabledStateChanged;
            // The offset goes with the events, so the next enable takes the base and not an
            // offset place.
            if (_transformEffectEnabled)
            {
                ThisRect.anchoredPosition = _buttonAnchoredPosition;
            }
        }

        private void UIButtonOnPointerClickInternal()
        {
            ProcessPointerAction(PointerActionType.Click);
        }

        private void UIButtonOnPointerUpInternal()
        {
            ProcessPointerAction(PointerActionType.Up);
        }

        private void UIButtonOnPointerDownInternal()
        {
            ProcessPointerAction(PointerActionType.Down);
        }

        private void UIButtonOnPointerOutInternal()
        {
            ProcessPointerAction(PointerActionType.Out);
        }

        private void UIButtonOnPointerInInternal()
        {
            ProcessPointerAction(PointerActionType.In);
        }

        /// <summary>
        /// Audio runs first, then the visual effects. The text color runs after the caption text,
        /// so both apply to the same caption state.
        /// </summary>
        private void ProcessPointerAction(PointerActionType pointerActionType)
        {
            ProcessAudioEffect(pointerActionType);
            ProcessColorEffect(pointerActionType);
            ProcessSpriteEffect(pointerActionType);
            ProcessSizeEffect(pointerActionType);
            ProcessCaptionEffect(pointerActionType);
            ProcessActivityEffect(pointerActionType);
            ProcessTransformEffect(pointerActionType);
            ProcessTextColorEffect(pointerActionType);
        }

        /// <summary>
        /// This only reports a missing Image; the component stays active.
        /// </summary>
        private void Start()
        {
            if (!ButtonImage)
            {
                Debug.LogError(transform.root.name + ": Unable to get Image on " + gameObject.name);
            }
        }

        /// <summary>
        /// Starts true and changes only through EnabledStateChanged. The audio and size effects
        /// read this cache, while the color, sprite, caption and text color effects ask
        /// UIButton.IsEnabled directly.
        /// </summary>
        private bool _isEnabled = true;

        /// <summary>
        /// Resets the image, size, caption and text color to the resting Out look or to the
        /// disabled look; the activity elements and the transform offset are left as they are. The
        /// text color is set only when the caption field is assigned, while the caption text also
        /// uses the child lookup.
        /// </summary>
        private void UIButtonOnEnabledStateChanged(bool state)
        {
            _isEnabled = state;

            if (_colorEffectEnabled)
            {
                ButtonImage.color = state ? _pointerOutColor : _disabledColor;
            }

            if (_spriteEffectEnabled)
            {
                ButtonImage.sprite = state ? _pointerOutSprite : _disabledSprite;
            }

            if (_sizeEffectEnabled)
            {
                ThisRect.sizeDelta = state ? _pointerOutSize : _disabledSize;
            }

            if (_captionEffectEnabled)
            {
                Caption.text = state ? _pointerOutText.GetValue(CurrentLocale) : _disabledCaption.GetValue(CurrentLocale);
            }

            if (_textColorEffectEnabled && _caption)
            {
                _caption.color = state ? _pointerOutTextColor : _disabledTextColor;
            }
        }

        private void ProcessAudioEffect(PointerActionType pointerActionType)
        {
            if (!_audioEffectEnabled)
                return;

            // When the button is enabled, the clip depends on the action; when it is disabled,
            // every action, In and Out included, plays the disabled-button clip. The default arm
            // throws for values outside the enum.
            var audioClip = _isEnabled ?
                pointerActionType switch
                {
                    PointerActionType.In => _pointerInAudioClip,
                    PointerActionType.Out => _pointerOutAudioClip,
                    PointerActionType.Down => _pointerDownAudioClip,
                    PointerActionType.Up => _pointerUpAudioClip,
                    PointerActionType.Click => _pointerClickAudioClip,
                    _ => throw new System.ArgumentOutOfRangeException(nameof(pointerActionType), pointerActionType, null)
                }
                : _pointerClickOnDisabledButtonAudioClip;

            // A slot left empty means that action plays no sound.
            if (audioClip == null)
                return;

            _audioSource.PlayOneShot(audioClip);
        }

        protected virtual void ProcessColorEffect(PointerActionType pointerActionType)
        {
            if (!_colorEffectEnabled)
                return;

            // Reads the field directly; it has already been filled by the UIButton property access
            // in OnEnable, which runs before any of these handlers are subscribed.
            var isEnabled = _uiButton.IsEnabled;

            // Casting the first arm to Color? makes the whole switch nullable, so Click can yield
            // null and leave the current color. For example, a disabled button on Down still gets
            // the pointer-down color.
            var color = pointerActionType switch
            {
                PointerActionType.In => (Color?) _pointerInColor,
                PointerActionType.Out => isEnabled ? _pointerOutColor : _disabledColor,
                PointerActionType.Down => _pointerDownColor,
                PointerActionType.Up => isEnabled ? _pointerUpColor : _disabledColor,
                PointerActionType.Click => null,
                _ => throw new System.ArgumentOutOfRangeException(nameof(pointerActionType), pointerActionType, null)
            };

            if (color == null)
            {
                return;
            }

            ButtonImage.color = (Color) color;
        }

        protected virtual void ProcessTextColorEffect(PointerActionType pointerActionType)
        {

            if (!_textColorEffectEnabled) return;

            var isEnabled = _uiButton.IsEnabled;

            // Unlike the caption text, the text color has no child fallback; without an assigned
            // caption it logs an error on every pointer event.
            if (!_caption)
            {
                Debug.LogError(transform.root.name + ": Caption ref is not set for caption color effect at gameObject " + gameObject.name);
                return;
            }

            var color = pointerActionType switch
            {
                PointerActionType.In => (Color?) _pointerInTextColor,
                PointerActionType.Out => isEnabled ? _pointerOutTextColor : _disabledTextColor,
                PointerActionType.Down => _pointerDownTextColor,
                PointerActionType.Up => isEnabled ? _pointerUpTextColor : _disabledTextColor,
                PointerActionType.Click => null,
                _ => throw new System.ArgumentOutOfRangeException(nameof(pointerActionType), pointerActionType, null)
            };

            if (color == null)
            {
                return;
            }

            _caption.color = (Color) color;
        }

        protected virtual void ProcessSpriteEffect(PointerActionType pointerActionType)
        {
            if (!_spriteEffectEnabled)
                return;

            var isEnabled = _uiButton.IsEnabled;

            // Any exception, including the out-of-range throw below, is logged here rather than
            // passed back up to UIButton's event invocation.
            try
            {
                var sprite = pointerActionType switch
                {
                    PointerActionType.In => _pointerInSprite,
                    PointerActionType.Out => isEnabled ? _pointerOutSprite : _disabledSprite,
                    PointerActionType.Down => _pointerDownSprite,
                    PointerActionType.Up => isEnabled ? _pointerUpSprite : _disabledSprite,
                    PointerActionType.Click => null,
                    _ => throw new System.ArgumentOutOfRangeException(nameof(pointerActionType), pointerActionType, null)
                };

                // Besides Click, an empty sprite slot also lands here, so the image keeps its
                // current sprite.
                if (sprite == null)
                    return;

                ButtonImage.sprite = sprite;
            }
            catch (System.Exception e)
            {
                Debug.LogError(e.Message);
            }
        }

        private void ProcessSizeEffect(PointerActionType pointerActionType)
        {
            if (!_sizeEffectEnabled)
                return;

            // Uses the cached _isEnabled, so the size follows the last EnabledStateChanged value.
            var size = pointerActionType switch
            {
                PointerActionType.In => (Vector2?) _pointerInSize,
                PointerActionType.Out => _isEnabled ? _pointerOutSize : _disabledSize,
                PointerActionType.Down => _pointerDownSize,
                PointerActionType.Up => _isEnabled ? _pointerUpSize : _disabledSize,
                PointerActionType.Click => null,
                _ => throw new System.ArgumentOutOfRangeException(nameof(pointerActionType), pointerActionType, null)
            };

            // Only Click is skipped; a size slot left at (0, 0) is still applied.
            if (size == null)
                return;

            ThisRect.sizeDelta = size.Value;
        }

        private void ProcessCaptionEffect(PointerActionType pointerActionType)
        {
            if (!_captionEffectEnabled)
                return;

            var isEnabled = _uiButton.IsEnabled;

            // Same language fallback as CurrentLocale.
            var currentLocale = Settings.Instance?.Language ?? "en";
            var text = pointerActionType switch
            {
                PointerActionType.In => _pointerInText.GetValue(currentLocale),
                PointerActionType.Out => isEnabled ? _pointerOutText.GetValue(currentLocale) : _disabledCaption.GetValue(currentLocale),
                PointerActionType.Down => _pointerDownText.GetValue(currentLocale),
                PointerActionType.Up => isEnabled ? _pointerUpText.GetValue(currentLocale) : _disabledCaption.GetValue(currentLocale),
                PointerActionType.Click => null,
                _ => throw new System.ArgumentOutOfRangeException(nameof(pointerActionType), pointerActionType, null)
            };

            // Skips when the action is Click, when the lookup yields null, or when no caption
            // exists on this object or its children.
            if (Caption == null || text == null)
                return;

            Caption.text = text;
        }

        private void ProcessActivityEffect(PointerActionType pointerActionType)
        {
            if (!_activityEffectEnabled)
                return;

            // Each element is checked separately, so unassigned slots are skipped without
            // affecting the others.
            if (_pointerInActiveElement)
            {
                _pointerInActiveElement.SetActive(pointerActionType == PointerActionType.In);
            }

            if (_pointerOutActiveElement)
            {
                _pointerOutActiveElement.SetActive(pointerActionType == PointerActionType.Out);
            }

            if (_pointerDownActiveElement)
            {
                _pointerDownActiveElement.SetActive(pointerActionType == PointerActionType.Down);
            }

            if (_pointerUpActiveElement)
            {
                _pointerUpActiveElement.SetActive(pointerActionType == PointerActionType.Up);
            }
        }

        private void ProcessTransformEffect(PointerActionType pointerActionType)
        {
            if (!_transformEffectEnabled)
                return;

            // Returns quietly when the transform is not a RectTransform, since anchoredPosition
            // exists only there.
            if (!(transform is RectTransform uiTransform))
                return;

            try
            {
                var offset = pointerActionType switch
                {
                    PointerActionType.In => _pointerInTransformOffset,
                    PointerActionType.Out => _pointerOutTransformOffset,
                    PointerActionType.Down => _pointerDownTransformOffset,
                    PointerActionType.Up => _pointerUpTransformOffset,
                    PointerActionType.Click => Vector2.zero,
                    _ => throw new System.ArgumentOutOfRangeException(nameof(pointerActionType), pointerActionType, null)
                };

                // The assignment is absolute, so Click (offset zero) returns the button to its
                // base position.
                uiTransform.anchoredPosition = _buttonAnchoredPosition + offset;
            }
            catch (System.Exception e)
            {
                Debug.LogError(e.Message);
            }
        }

        /// <summary>
        /// Click has no entry in the color, sprite, size or caption tables, hides every activity
        /// element and puts the transform back at its base.
        /// </summary>
        protected enum PointerActionType
        {
            In,
            Out,
            Down,
            Up,
            Click
        }
    }
}
