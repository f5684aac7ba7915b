/*
 * Holds two MonoBehaviours. PanelLayoutHandler finds the panel's layout, image and text components
 * once in Awake and exposes them through read-only properties. VText, marked obsolete, stores
 * nothing itself: every property it declares reads from and writes to the property of the same
 * name on a serialized AdvancedVText reference.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Varwin.PublicAPI;

namespace Evvavo.Types.AdvancedVText_666c93d4d27b4f769e31f784b49afb30
{
    /// <summary>
    /// Gives other code direct access to the panel's UI components without repeated lookups. All
    /// six properties stay null until Awake has run, and each one stays null if its component is
    /// missing from this GameObject.
    /// </summary>
    public class PanelLayoutHandler : MonoBehaviour
    {
        private ContentSizeFitter _fitter;
        private LayoutElement _layoutElement;
        private RectTransform _rectTransform;
        private Image _image;
        private TextMeshProUGUI _text;
        private VerticalLayoutGroup _layoutGroup;

        public VerticalLayoutGroup LayoutGroup => _layoutGroup;
        public TextMeshProUGUI Text => _text;
        public Image Image => _image;
        public ContentSizeFitter Fitter => _fitter;
        public LayoutElement LayoutElement => _layoutElement;
        public RectTransform RectTransform => _rectTransform;
        
        /// <summary>
        /// Awake runs when the object is first activated, so code that reads these properties from
        /// another object's Awake may see null depending on script order.
        /// </summary>
        private void Awake()
        {
            _fitter = GetComponent<ContentSizeFitter>();
            _layoutElement = GetComponent<LayoutElement>();
            _rectTransform = GetComponent<RectTransform>();
            _image = GetComponent<Image>();
            // Unlike the other lookups, which check only this GameObject, this one searches this
            // object and then its descendants, and keeps the first TextMeshProUGUI found.
            _text = GetComponentInChildren<TextMeshProUGUI>();
            _layoutGroup = GetComponent<VerticalLayoutGroup>();
        }
    }

    [Obsolete]
    public class VText : MonoBehaviour
    {
        /// <summary>
        /// This must be assigned in the inspector, because every property below dereferences it
        /// without a check and fails with a null reference if it is empty.
        /// </summary>
        [SerializeField] AdvancedVText _text;
        
        /// <summary>
        /// Each property is marked EvvavoSerializable so the setting stays readable and writable
        /// through this component.
        /// </summary>
        [Obsolete] [EvvavoSerializable] public bool MirroredOnBack { get => _text.MirroredOnBack; set { _text.MirroredOnBack = value; }}
        /// <summary>
        /// Getters return whatever AdvancedVText currently holds, so changes made directly on that
        /// component are visible here as well.
        /// </summary>
        [Obsolete] [EvvavoSerializable] public string PanelText { get => _text.PanelText; set { _text.PanelText = value; }}
        [Obsolete] [EvvavoSerializable] public Color TextColor { get => _text.TextColor; set { _text.TextColor = value; }}
        [Obsolete] [EvvavoSerializable] public Sprite PanelSprite {get => _text.PanelSprite; set { _text.PanelSprite = value; }}
        [Obsolete] [EvvavoSerializable] public float Width { get => _text.Width; set { _text.Width = value; }}
        [Obsolete] [EvvavoSerializable] public float Height { get => _text.Height; set { _text.Height = value; }}
        [Obsolete] [EvvavoSerializable] public float Size { get => _text.Size; set { _text.Size = value; }}
        /// <summary>
        /// These min and max values are passed through unchanged; this class does not check them
        /// against each other.
        /// </summary>
        [Obsolete] [EvvavoSerializable] public float SetMaxFontSize { get => _text.SetMaxFontSize; set { _text.SetMaxFontSize = value; }}
        [Obsolete] [EvvavoSerializable] public float SetMinFontSize { get => _text.SetMinFontSize; set { _text.SetMinFontSize = value; }}
        [Obsolete] [EvvavoSerializable] public bool Bold { get => _text.Bold; set { _text.Bold = value; }}
        [Obsolete] [EvvavoSerializable] public bool Italic { get => _text.Italic; set { _text.Italic = value; }}
        [Obsolete] [EvvavoSerializable] public FontsContainer.Fonts Font { get => _text.Font; set { _text.Font = value; }}
        [Obsolete] [EvvavoSerializable] public bool Underline { get => _text.Underline; set { _text.Underline = value; }}
        [Obsolete] [EvvavoSerializable] public bool Strikethrough { get => _text.Strikethrough; set { _text.Strikethrough = value; }}
        [Obsolete] [EvvavoSerializable] public AdvancedVText.HorizontalAlignment HorizontalTextAlignment { get => _text.HorizontalTextAlignment; set { _text.HorizontalTextAlignment = value; }}
        [Obsolete] [EvvavoSerializable] public AdvancedVText.VerticalAlignment VerticalTextAlignment { get => _text.VerticalTextAlignment; set { _text.VerticalTextAlignment = value; }}
        /// <summary>
        /// The four padding values pass straight through as ints, with no range check at this
        /// level.
        /// </summary>
        [Obsolete] [EvvavoSerializable] public int SetTopPadding { get => _text.SetTopPadding; set { _text.SetTopPadding = value; }}
        [Obsolete] [EvvavoSerializable] public int SetBottomPadding { get => _text.SetBottomPadding; set { _text.SetBottomPadding = value; }}
        [Obsolete] [EvvavoSerializable] public int SetLeftPadding { get => _text.SetLeftPadding; set { _text.SetLeftPadding = value; }}
        [Obsolete] [EvvavoSerializable] public int SetRightPadding { get => _text.SetRightPadding; set { _text.SetRightPadding = value; }}
        [Obsolete] [EvvavoSerializable] public bool KeepTextProportionsInspector { get => _text.KeepTextProportionsInspector; set { _text.KeepTextProportionsInspector = value; }}
        /// <summary>
        /// This is the last forwarded setting and behaves the same way as the others.
        /// </summary>
        [Obsolete] [EvvavoSerializable] public int SortingOrder { get => _text.SortingOrder; set { _text.SortingOrder = value; }}
    }
}
