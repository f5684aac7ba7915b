/*
 * Recolours one dropdown option row when the UI event system selects or deselects it, and sets its
 * starting look in Start from the dropdown's current value. Icon and label are each recoloured
 * only if assigned, and icons showing a sprite listed in IgnoredImages keep their colour.
 */
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Evvavo
{
	public class CustomDropdownElement : MonoBehaviour, ISelectHandler, IDeselectHandler
	{
		public Image Icon;
		public TMP_Text Name;

		public Color NormalTextColor;
		public Color HighlightedTextColor;

		public Color NormalImageColor;
		public Color HighlightedImageColor;

		public Sprite[] IgnoredImages;

		public TMP_Dropdown Dropdown;

		private void Start()
		{
			// check if Dropdown.value is a number that corresponds to our parent transform sibling index and select if so
			if (Dropdown.value == transform.GetSiblingIndex() - 1)
			{
				ChangeToSelected();
			}
			else
			{
				ChangeToDeselected();
			}
		}

		public void OnSelect(BaseEventData eventData)
		{
			ChangeToSelected();
		}

		public void OnDeselect(BaseEventData eventData)
		{
			ChangeToDeselected();
		}

		private void ChangeToSelected()
		{
			if (Icon)
			{
				// A null IgnoredImages makes the comparison null, which is not true, so the icon
				// is still recoloured; only a listed sprite keeps its current colour.
				Icon.color = IgnoredImages?.Contains(Icon.sprite) != true ? HighlightedImageColor : Icon.color;
			}
			
			if (Name)
			{
				Name.color = HighlightedTextColor;
			}
		}

		private void ChangeToDeselected()
		{
			if (Icon)
			{
				// Same null and ignored-sprite rule as in ChangeToSelected.
				Icon.color = IgnoredImages?.Contains(Icon.sprite) != true ? NormalImageColor : Icon.color;
			}
			
			if (Name)
			{
				Name.color = NormalTextColor;
			}
		}
	}
}
