/*
 * Flips the arrow image upside down, by negating its Y scale, for every frame the dropdown is
 * expanded.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Evvavo
{
	using TMPro;

	public class DropdownArrowSwitcher : MonoBehaviour
	{
		public Image Arrow;
		public TMP_Dropdown Dropdown;

		private void Update()
		{
			Arrow.transform.localScale = Dropdown.IsExpanded ? new Vector3(1, -1, 1) : new Vector3(1, 1, 1);
		}
	}
}
