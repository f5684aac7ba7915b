// Stand-in of TextMeshPro's TMPro.TMP_Text: text and size settings; preferred sizes are a plain estimate.
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

namespace TMPro
{
    public abstract class TMP_Text : MaskableGraphic
    {
        [SerializeField] protected string m_text = "";

        public virtual string text
        {
            get => m_text;
            set
            {
                m_text = value ?? "";
                SetVerticesDirty();
            }
        }

        public float fontSize { get; set; } = 36f;

        public float fontSizeMax { get; set; } = 72f;

        public float fontSizeMin { get; set; } = 18f;

        public bool enableAutoSizing { get; set; }

        public FontStyles fontStyle { get; set; }

        public TextAlignmentOptions alignment { get; set; } = TextAlignmentOptions.TopLeft;

        public TMP_FontAsset font { get; set; }

        public bool richText { get; set; } = true;

        public float preferredWidth => GetPreferredValues().x;

        public float preferredHeight => GetPreferredValues().y;

        public void SetText(string sourceText)
        {
            text = sourceText;
        }

        public Vector2 GetPreferredValues()
        {
            return GetPreferredValues(m_text);
        }

        /// <summary>
        /// Estimates the size of the text: each character half the font size wide, each line 1.2
        /// times the font size high (rich-text tags count for nothing).
        /// </summary>
        public Vector2 GetPreferredValues(string text)
        {
            var plain = richText ? Regex.Replace(text ?? "", "<[^>]*>", "") : text ?? "";
            var lines = plain.Split('\n');
            return new Vector2(lines.Max(l => l.Length) * fontSize * 0.5f, lines.Length * fontSize * 1.2f);
        }

        public virtual void UpdateMeshPadding()
        {
        }
    }
}
