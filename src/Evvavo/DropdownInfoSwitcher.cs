/*
 * Swaps the title colour and the icon sprite and colour when a dropdown opens or closes. Update
 * compares IsExpanded with the last seen state, so each handler runs once per change. The icon is
 * looked up by matching the selected option's image against each entry's NormalIcon.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Evvavo
{
	public class DropdownInfoSwitcher : MonoBehaviour
	{
		[System.Serializable]
		public struct IconInfoContainer
		{
			public Sprite NormalIcon;
			public Sprite OpenedDropdownIcon;
			public Color NormalIconColor;
			public Color OpenedDropdownIconColor;
		}

		[SerializeField] public List<IconInfoContainer> InfoContainers;

		public Color NormalTextColor;
		public Color OpenedDropdownTextColor;
		public TMP_Dropdown Dropdown;

		/// <summary>
		/// Starts false, matching the closed state that Start applies, so the first change Update
		/// sees is an opening.
		/// </summary>
		private bool _oldExpandedState;

		public TMP_Text TitleField;
		public Image IconField;

		private void Start()
		{
			OnClosed();
		}

		private void Update()
		{
			// Runs only when the state differs from the previous frame, not every frame.
			if (Dropdown.IsExpanded != _oldExpandedState)
			{
				if (Dropdown.IsExpanded)
				{
					OnExpanded();
				}
				else
				{
					OnClosed();
				}

				_oldExpandedState = Dropdown.IsExpanded;
			}
		}

		private void OnExpanded()
		{
			TitleField.color = OpenedDropdownTextColor;

			TMP_Dropdown.OptionData selectedItem = Dropdown.options[Dropdown.value];
			
			// List.Find returns a default struct when nothing matches, so NormalIcon is then null.
			IconInfoContainer data = InfoContainers.Find(a => a.NormalIcon == selectedItem.image);

			// With no matching entry, only the title colour changes and the icon stays as it was.
			if(!data.NormalIcon)
			{
				return;
			}
			
			IconField.sprite = data.OpenedDropdownIcon;
			IconField.color = data.OpenedDropdownIconColor;
		}

		private void OnClosed()
		{
			TitleField.color = NormalTextColor;
			
			TMP_Dropdown.OptionData selectedItem = Dropdown.options[Dropdown.value];
			
			IconInfoContainer data = InfoContainers.Find(a => a.NormalIcon == selectedItem.image);

			if(!data.NormalIcon)
			{
				return;
			}

			IconField.sprite = data.NormalIcon;
			IconField.color = data.NormalIconColor;
		}
	}
}
