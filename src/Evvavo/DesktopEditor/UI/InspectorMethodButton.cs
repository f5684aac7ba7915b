using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Evvavo.DesktopEditor.UI
{
    /// <summary>
    /// Button that runs a group of inspector methods, labelled with the first method's localized
    /// name. Clicking calls each MethodInfo with no arguments on its referenced component.
    /// </summary>
    public class InspectorMethodButton : MonoBehaviour
    {
        public Button Button;
        public TMP_Text Label;
        public List<InspectorMethod> InspectorMethods;

        public void Init(List<InspectorMethod> inspectorMethods)
        {
            InspectorMethods = inspectorMethods;
            Label.text = inspectorMethods.First().LocalizedName.GetCurrentLocale();
            gameObject.SetActive(true);
        }
        
        private void Reset()
        {
            // Reset runs when the component is added or reset in the editor, filling the
            // references from children.
            Button = GetComponentInChildren<Button>();
            Label = GetComponentInChildren<TMP_Text>();
        }
        
        private void OnEnable()
        {
            // The listener is added on enable and removed on disable, so repeated enabling does
            // not stack handlers.
            Button.onClick.AddListener(OnClick);
        }

        private void OnDisable()
        {
            Button.onClick.RemoveListener(OnClick);
        }

        private void OnClick()
        {
            foreach (var inspectorMethod in InspectorMethods)
            {
                inspectorMethod.MethodInfo.Invoke(inspectorMethod.ComponentReference.Component, null);
            }
        }
    }
}
