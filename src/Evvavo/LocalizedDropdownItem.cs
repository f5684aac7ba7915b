/*
 * Serializable dropdown entry: a localization key for its label and a list of per-language images.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Evvavo
{
	[System.Serializable]
	public class LocalizedDropdownItem
	{
		public string SmartLocalizationKey;
		[SerializeField] public List<Evvavo.UI.LocalizationImageContainer> ImageContainers;
	}
}
