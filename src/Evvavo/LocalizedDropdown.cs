/*
 * Fills a TMP_Dropdown with localized labels and per-language images built from _items. Options
 * are rebuilt on Awake and again whenever Items is assigned.
 */
using SmartLocalization;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Evvavo.UI;

namespace Evvavo
{
	[RequireComponent(typeof(TMP_Dropdown))]
	public class LocalizedDropdown : MonoBehaviour
	{
		private TMP_Dropdown _dropdown;
		
		[SerializeField]
		private LocalizedDropdownItem[] _items;

		/// <summary>
		/// Fetches and caches the component on first use, so it also works if Items is set before
		/// Awake.
		/// </summary>
		public TMP_Dropdown Dropdown
		{
			get
			{
				if (!_dropdown)
				{
					_dropdown = GetComponent<TMP_Dropdown>();
				}

				return _dropdown;
			}
		}

		public LocalizedDropdownItem[] Items
		{
			get
			{
				return _items;
			}
			set
			{
				_items = value;
				AddOptions();
			}
		}

		private void Awake()
		{
			AddOptions();
		}

		/// <summary>
		/// Clears existing options first, so repeated calls replace the list instead of appending
		/// to it.
		/// </summary>
		private void AddOptions()
		{
			Dropdown.options.Clear();

			foreach (LocalizedDropdownItem item in _items)
			{
				LocalizationImageContainer image = item.ImageContainers.Find(a => a.LocalizationKey == GetLocale());

				// If the current language's entry has no image, the English entry's image is used
				// instead.
				if (!image.Image)
				{
					image = item.ImageContainers.Find(a => a.LocalizationKey == Language.English);
				}
				
				Dropdown.options.Add(new TMP_Dropdown.OptionData(item.SmartLocalizationKey.Localize(), image.Image));
			}
		}

		private Language GetLocale()
		{
			// Language codes not listed here fall back to English.
			switch (LanguageManager.Instance.CurrentlyLoadedCulture.languageCode)
			{
				case "en":
					return Language.English;

				case "ru":
					return Language.Russian;

				case "cn":
					return Language.Chinese;

				case "ko":
					return Language.Korean;

				case "kk":
					return Language.Kazakh;

				default:
					return Language.English;
			}
		}
	}
}
