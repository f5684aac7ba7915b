using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Evvavo.DesktopEditor.UI
{
    /// <summary>
    /// TMP_Dropdown whose opened list widens to fit its longest visible option. CreateDropdownList
    /// keeps references to the list it builds, and OnPointerClick resizes that list after the base
    /// class opens it.
    /// </summary>
    public class FlexibleDropdown : TMP_Dropdown
    {
        [SerializeField] 
        private float _dropdownBlockPadding = 18f;
        private RectTransform _content;
        private RectTransform _dropdownList;
        
        /// <summary>
        /// Override this method to act upon the pointer / touch being pressed on the dropdown.
        /// </summary>
        /// <param name="eventData">Current event data</param>
        public override void OnPointerClick(PointerEventData eventData)
        {
            base.OnPointerClick(eventData);
            
            Resize();
        }
        
        private void Resize()
        {
            // Does nothing until a list has been created.
            if (!_dropdownList)
            {
                return;
            }

            float max = 0f;
            
            for (int i = 0; i < _content.childCount; i++)
            {
                if (_content.GetChild(i).gameObject.activeInHierarchy)
                {
                    TMP_Text text = _content.GetChild(i).GetComponentInChildren<TMP_Text>();
                    
                    if (text)
                    {
                        max = Mathf.Max(text.preferredWidth, max);
                    }
                }
            }

            // Padding is added on both sides. For example, a widest label of 120 with padding 18
            // gives 156, and the width used is the larger of that and the parent rect's xMax.
            max += _dropdownBlockPadding * 2;
            
            float xMax = ((RectTransform)_dropdownList.parent).rect.xMax;
            _dropdownList.sizeDelta = new Vector2(Mathf.Max(xMax, max), _dropdownList.sizeDelta.y);
        }
        
        protected override GameObject CreateDropdownList(GameObject template)
        {
            GameObject go = base.CreateDropdownList(template);
            _dropdownList = (RectTransform) go.transform;
            // The content container is taken as the parent of the first DropdownItem in the new
            // list.
            _content = (RectTransform) _dropdownList.GetComponentInChildren<TMP_Dropdown.DropdownItem>().transform.parent;
            return go;
        }
    }
}
