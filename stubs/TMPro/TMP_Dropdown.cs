// Stand-in of TextMeshPro's TMPro.TMP_Dropdown: options and the chosen value; a click opens a list built from the template.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace TMPro
{
    public class TMP_Dropdown : Selectable, IPointerClickHandler
    {
        [Serializable]
        public class OptionData
        {
            public OptionData(string text)
            {
                this.text = text;
            }

            public OptionData(string text, Sprite image)
            {
                this.text = text;
                this.image = image;
            }

            public string text { get; set; }

            public Sprite image { get; set; }
        }

        public class DropdownEvent : UnityEvent<int>
        {
        }

        /// <summary>One row of the opened list; the template holds one, which is copied per option.</summary>
        public class DropdownItem : MonoBehaviour
        {
            /// <summary>
            /// In this stub text and toggle are plain properties, which Unity does not serialize,
            /// so copies made by Instantiate in Show start with both null; TextMeshPro's
            /// DropdownItem keeps them in serialized fields.
            /// </summary>
            public TMP_Text text { get; set; }

            public Toggle toggle { get; set; }
        }

        [SerializeField] private RectTransform m_Template;
        [SerializeField] private TMP_Text m_CaptionText;
        [SerializeField] private int m_Value;
        private GameObject m_Dropdown;

        /// <summary>
        /// Setting options here does not refresh the caption, unlike TextMeshPro, whose setter
        /// calls RefreshShownValue.
        /// </summary>
        public List<OptionData> options { get; set; } = new List<OptionData>();

        public DropdownEvent onValueChanged { get; set; } = new DropdownEvent();

        public RectTransform template
        {
            get => m_Template;
            set => m_Template = value;
        }

        public TMP_Text captionText
        {
            get => m_CaptionText;
            set => m_CaptionText = value;
        }

        public bool IsExpanded => m_Dropdown != null && m_Dropdown.activeSelf;

        public int value
        {
            get => m_Value;
            set => Set(value, true);
        }

        public void SetValueWithoutNotify(int input)
        {
            Set(input, false);
        }

        public void AddOptions(List<string> options)
        {
            foreach (var option in options)
            {
                this.options.Add(new OptionData(option));
            }

            RefreshShownValue();
        }

        public void ClearOptions()
        {
            options.Clear();
            m_Value = 0;
            RefreshShownValue();
        }

        public void RefreshShownValue()
        {
            if (m_CaptionText)
            {
                m_CaptionText.text = m_Value < options.Count ? options[m_Value].text ?? "" : "";
            }
        }

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            Show();
        }

        /// <summary>Opens the list: a copy of the template with one item per option, the chosen one on.</summary>
        public void Show()
        {
            if (!IsActive() || !IsInteractable() || m_Dropdown != null || !m_Template)
            {
                return;
            }

            m_Dropdown = CreateDropdownList(m_Template.gameObject);
            m_Dropdown.SetActive(true);
            var itemTemplate = m_Dropdown.GetComponentInChildren<DropdownItem>(true);
            if (!itemTemplate)
            {
                return;
            }

            for (var i = 0; i < options.Count; i++)
            {
                var item = Instantiate(itemTemplate, itemTemplate.transform.parent);
                item.name = $"Item {i}: {options[i].text}";
                item.gameObject.SetActive(true);
                if (item.text)
                {
                    item.text.text = options[i].text;
                }

                if (item.toggle)
                {
                    var index = i;
                    item.toggle.isOn = i == m_Value;
                    item.toggle.onValueChanged.AddListener(_ => OnSelectItem(index));
                }
            }

            itemTemplate.gameObject.SetActive(false);
        }

        /// <summary>
        /// This stub destroys the list at once; TextMeshPro's Hide fades the list out and destroys
        /// it after the fade.
        /// </summary>
        public void Hide()
        {
            if (m_Dropdown != null)
            {
                Destroy(m_Dropdown);
                m_Dropdown = null;
            }
        }

        protected virtual GameObject CreateDropdownList(GameObject template)
        {
            return Instantiate(template, template.transform.parent, false);
        }

        private void OnSelectItem(int index)
        {
            value = index;
            Hide();
        }

        private void Set(int input, bool sendCallback)
        {
            if (input == m_Value || options.Count == 0)
            {
                return;
            }

            m_Value = Mathf.Clamp(input, 0, options.Count - 1);
            RefreshShownValue();
            if (sendCallback)
            {
                onValueChanged.Invoke(m_Value);
            }
        }
    }
}
