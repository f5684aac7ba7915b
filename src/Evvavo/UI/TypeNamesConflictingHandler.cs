/*
 * Listens for type-name conflicts reported by ProjectSaveSystem, on an object that persists across
 * scene loads. Each report logs a localized warning listing the conflicting full type names. It
 * then expands the shared error popup, unless the popup is already expanded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using Evvavo.Core;

namespace Evvavo.UI
{
    public class TypeNamesConflictingHandler : ErrorPopupBase
    {
        protected override void Awake()
        {
            // Kept across scene loads, so conflicts reported in any later scene still reach this
            // handler.
            DontDestroyOnLoad(gameObject);
            ProjectSaveSystem.TypeNamesConflicted += OnTypeNamesConflicted;
            base.Awake();
        }

        private void OnTypeNamesConflicted(HashSet<Type> types)
        {
            ShowWarning(types);
            ShowPopup();
        }

        private void ShowWarning(HashSet<Type> types)
        {
            // Builds one line per type; for example, {A.Foo, B.Foo} becomes "A.Foo\nB.Foo\n". The
            // order follows the HashSet's enumeration order.
            var listOfTypeNames = types.Aggregate("", (current, type) => current + (type.FullName + "\n"));
            var localizationParams = new KeyValuePair<string, object>("list_of_typenames", listOfTypeNames);
            
            Debug.LogWarning(
                I18next.Format("WARNING_CONFLICTING_TYPENAMES_MESSAGE".Localize(), localizationParams)
            );
        }

        private void ShowPopup()
        {
            // Further reports while the popup is expanded are only logged; the text and the
            // animation are not restarted.
            if (IsExpanded)
            {
                return;
            }

            IsExpanded = true;

            _errorMessageText.text = "WARNING_CONFLICTING_TYPENAMES".Localize();

            _errorMessageText.gameObject.SetActive(true);
            _errorPopupObject.SetActive(true);

            // Any running popup animation is stopped before a new one starts, so two coroutines
            // never drive the popup at once.
            StopAnimationCoroutine();
            PopupCoroutine = StartCoroutine(ErrorPopupCoroutine());
        }

        protected override void OnDestroy()
        {
            DontDestroyOnLoad(gameObject);
            ProjectSaveSystem.TypeNamesConflicted -= OnTypeNamesConflicted;
            base.OnDestroy();
        }
    }
}
