/*
 * Shows a localized label with a live item count for one of three editor lists, chosen by
 * _listType. OnEnable picks the count source and subscribes to language changes that rebuild the
 * prefix; OnDisable undoes both. Update polls the count every frame and rewrites the label only
 * when the count differs from the last value shown.
 */
using System;
using SmartLocalization;
using TMPro;
using UnityEngine;

namespace Evvavo.DesktopEditor
{
    public class ObjectListStatus : MonoBehaviour
    {
        [SerializeField] private RectTransform _content;
        [SerializeField] private TMP_Text _label;
        [SerializeField] private ListType _listType;

        private string _localizedPrefix;
        private int _count;
        /// <summary>
        /// Set in OnEnable and cleared in OnDisable, so it is only valid while the component is
        /// enabled.
        /// </summary>
        private Func<int> _getCountFunction;

        private enum ListType
        {
            SceneObjects,
            LibraryObjects,
            Resources
        }

        private void OnEnable()
        {
            // Without a language manager the prefix stays unset, and the label shows only a colon
            // and the count.
            if (LanguageManager.Instance)
            {
                UpdatePrefixLocalization(LanguageManager.Instance);
                LanguageManager.Instance.OnChangeLanguage += UpdatePrefixLocalization;
            }

            switch (_listType)
            {
                case ListType.SceneObjects:
                    _getCountFunction = () => GameStateData.SceneObjectsCount;
                    break;
                case ListType.LibraryObjects:
                    _getCountFunction = () => ProjectData.ObjectsCount;
                    break;
                case ListType.Resources:
                    // Resources are counted as the children under _content; a missing content
                    // object counts as 0.
                    _getCountFunction = () => _content ? _content.childCount : 0;
                    break;
                default:
                    // Reached only for a serialized value outside the three defined members.
                    throw new ArgumentOutOfRangeException();
            }
        }

        private void OnDisable()
        {
            if (LanguageManager.Instance)
            {
                LanguageManager.Instance.OnChangeLanguage -= UpdatePrefixLocalization;
            }

            _getCountFunction = null;
        }

        private void UpdatePrefixLocalization(LanguageManager languageManager)
        {
            // A destroyed manager is ignored, leaving the previous prefix in place.
            if (!languageManager)
            {
                return;
            }

            _localizedPrefix = _listType switch
            {
                ListType.SceneObjects => "SCENE_OBJECTS".Localize(),
                ListType.LibraryObjects => "LIBRARY_OBJECTS".Localize(),
                ListType.Resources => "RESOURCES_OBJECTS".Localize(),
                _ => throw new ArgumentOutOfRangeException()
            };
        }

        private void Update()
        {
            // Both references are required, even for lists whose count does not come from
            // _content.
            if (!_content || !_label)
            {
                return;
            }

            int count = _getCountFunction.Invoke();
            // _count starts at 0, so the label is first written when the count is non-zero. For
            // example, a count of 3 sets the text to the prefix followed by ": 3".
            if (count == _count)
            {
                return;
            }

            _count = count;
            _label.text = $"{_localizedPrefix}: {_count}";
        }
    }
}
