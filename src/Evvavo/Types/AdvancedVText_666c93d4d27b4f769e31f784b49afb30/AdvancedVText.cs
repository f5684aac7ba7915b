/*
 * Applies a text panel's settings to its front and back panels. Every property setter except
 * SortingOrder stores its value and then reapplies the whole state through Refresh. As a result,
 * the order in which properties are set does not matter, and each change redraws both panels.
 * Start applies the defaults once.
 */
using TMPro;
using UnityEngine;
using Varwin.Public;

namespace Evvavo.Types.AdvancedVText_666c93d4d27b4f769e31f784b49afb30
{
    /// <summary>
    /// A text panel: its settings are applied to the front panel and to the back one, which shows
    /// the same text mirrored when MirroredOnBack is set.
    /// </summary>
    public class AdvancedVText : VarwinObject
    {
        public enum HorizontalAlignment
        {
            Left,
            Center,
            Right,
            Justified
        }

        public enum VerticalAlignment
        {
            Top,
            Middle,
            Bottom
        }

        /// <summary>
        /// Each panel gives access to its text, image, rect, layout group and fitter; Apply skips
        /// any of these that is missing.
        /// </summary>
        [SerializeField] private PanelLayoutHandler _front;
        [SerializeField] private PanelLayoutHandler _back;
        [SerializeField] private Canvas _canvas;
        [SerializeField] private FontsContainer _fonts;

        private bool _mirroredOnBack, _bold, _italic, _underline, _strikethrough, _keepTextProportions;
        private string _panelText = "";
        private Color _textColor = Color.black;
        private Sprite _panelSprite;
        private float _width = 1f, _height = 1f, _size = 1f, _maxFontSize = 72f, _minFontSize = 1f;
        private FontsContainer.Fonts _font;
        private HorizontalAlignment _horizontalAlignment = HorizontalAlignment.Center;
        private VerticalAlignment _verticalAlignment = VerticalAlignment.Middle;
        private int _topPadding, _bottomPadding, _leftPadding, _rightPadding;

        public bool MirroredOnBack { get => _mirroredOnBack; set => Set(ref _mirroredOnBack, value); }
        public string PanelText { get => _panelText; set => Set(ref _panelText, value); }
        public Color TextColor { get => _textColor; set => Set(ref _textColor, value); }
        public Sprite PanelSprite { get => _panelSprite; set => Set(ref _panelSprite, value); }
        public float Width { get => _width; set => Set(ref _width, value); }
        public float Height { get => _height; set => Set(ref _height, value); }
        public float Size { get => _size; set => Set(ref _size, value); }
        public float SetMaxFontSize { get => _maxFontSize; set => Set(ref _maxFontSize, value); }
        public float SetMinFontSize { get => _minFontSize; set => Set(ref _minFontSize, value); }
        public bool Bold { get => _bold; set => Set(ref _bold, value); }
        public bool Italic { get => _italic; set => Set(ref _italic, value); }
        public FontsContainer.Fonts Font { get => _font; set => Set(ref _font, value); }
        public bool Underline { get => _underline; set => Set(ref _underline, value); }
        public bool Strikethrough { get => _strikethrough; set => Set(ref _strikethrough, value); }
        public HorizontalAlignment HorizontalTextAlignment { get => _horizontalAlignment; set => Set(ref _horizontalAlignment, value); }
        public VerticalAlignment VerticalTextAlignment { get => _verticalAlignment; set => Set(ref _verticalAlignment, value); }
        public int SetTopPadding { get => _topPadding; set => Set(ref _topPadding, value); }
        public int SetBottomPadding { get => _bottomPadding; set => Set(ref _bottomPadding, value); }
        public int SetLeftPadding { get => _leftPadding; set => Set(ref _leftPadding, value); }
        public int SetRightPadding { get => _rightPadding; set => Set(ref _rightPadding, value); }
        /// <summary>When set, the panel fits itself to the text instead of squeezing it.</summary>
        public bool KeepTextProportionsInspector { get => _keepTextProportions; set => Set(ref _keepTextProportions, value); }
        /// <summary>
        /// It writes straight to the canvas and bypasses Refresh, so the panels are not redrawn.
        /// </summary>
        public int SortingOrder { get => _canvas.sortingOrder; set => _canvas.sortingOrder = value; }

        private void Start() => Refresh();

        private void Set<T>(ref T field, T value)
        {
            field = value;
            Refresh();
        }

        private void Refresh()
        {
            // The scale is uniform; for example, a Size of 2 gives a localScale of (2, 2, 2).
            transform.localScale = Vector3.one * _size;
            Apply(_front);
            if (_back)
            {
                // The back panel is shown only when MirroredOnBack is set, but it is updated
                // anyway, so it is current whenever it is turned on.
                _back.gameObject.SetActive(_mirroredOnBack);
                Apply(_back);
            }
        }

        private void Apply(PanelLayoutHandler panel)
        {
            // Without a text component, the panel's image, size, padding and fitter are left
            // untouched as well.
            if (!panel || !panel.Text)
            {
                return;
            }

            var text = panel.Text;
            text.text = _panelText;
            text.color = _textColor;
            // Each flag that is set adds its style bit; with none set, the value is 0, which is
            // the normal style.
            text.fontStyle = (_bold ? FontStyles.Bold : 0) | (_italic ? FontStyles.Italic : 0)
                | (_underline ? FontStyles.Underline : 0) | (_strikethrough ? FontStyles.Strikethrough : 0);
            // Auto sizing is always on, so the font size is chosen between the minimum and the
            // maximum.
            text.enableAutoSizing = true;
            text.fontSizeMax = _maxFontSize;
            text.fontSizeMin = _minFontSize;
            // The horizontal value sets one bit in the low byte and the vertical value one bit
            // from 256 up; for example, Right (2) and Bottom (2) give 4 | 1024 = 1028.
            text.alignment = (TextAlignmentOptions)((1 << (int)_horizontalAlignment) | (256 << (int)_verticalAlignment));
            // An empty font slot leaves the text's current font in place.
            if (_fonts && _fonts.GetFont(_font))
            {
                text.font = _fonts.GetFont(_font);
            }

            if (panel.Image)
            {
                panel.Image.sprite = _panelSprite;
            }

            if (panel.RectTransform)
            {
                panel.RectTransform.sizeDelta = new Vector2(_width, _height);
            }

            if (panel.LayoutGroup)
            {
                // RectOffset takes the padding in the order left, right, top, bottom, which
                // differs from the order of the properties.
                panel.LayoutGroup.padding = new RectOffset(_leftPadding, _rightPadding, _topPadding, _bottomPadding);
            }

            if (panel.Fitter)
            {
                // The fitter runs only while KeepTextProportionsInspector is set; otherwise the
                // panel keeps Width and Height.
                panel.Fitter.enabled = _keepTextProportions;
            }
        }
    }
}
