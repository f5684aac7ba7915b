/*
 * Gathers every ColorizableUIElement under this object, active or inactive, once in Awake, so
 * subclasses can look them up by colour name.
 */
using System.Collections.Generic;
using JetBrains.Annotations;
using Varwin;
using UnityEngine;
using System.Linq;

namespace UiCustomizationLibrary_9a3fa72327ac4546b440602f36f2ada1
{
    public class BaseBlocklyWrapper : MonoBehaviour
    {
        private readonly HashSet<ColorizableUIElement> _colorizableElements = new HashSet<ColorizableUIElement>();

        private void Awake()
        {
            _colorizableElements.AddRange(GetComponentsInChildren<ColorizableUIElement>(includeInactive: true));
        }

        [UsedImplicitly]
        protected ColorizableUIElement[] GetMatchingElements(string colorName)
        {
            // Spaces are stripped from each stored name and underscores from the query, so "Dark
            // Blue" matches "Dark_Blue". Elements added after Awake are not searched.
            return _colorizableElements.Where(e => e.SelectedColorName.Replace(" ", "") == colorName.Replace("_", "")).ToArray();
        }
    }
}
