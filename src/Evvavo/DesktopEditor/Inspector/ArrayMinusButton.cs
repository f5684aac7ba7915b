using Evvavo.DesktopEditor.UI;
using UnityEngine;
using UnityEngine.UI;

namespace Evvavo.DesktopEditor.Inspector
{
    /// <summary>
    /// The remove button cloned into each element of an array field: removes the element it sits in.
    /// </summary>
    [RequireComponent(typeof(Button))]
    public class ArrayMinusButton : MonoBehaviour
    {
        private void Awake()
        {
            GetComponent<Button>().onClick.AddListener(OnClick);
        }

        private void OnClick()
        {
            var element = transform.parent.GetComponent<InspectorPropertyField>();
            element.transform.parent.GetComponentInParent<ArrayPropertyField>(true).MinusButtonClick(element.transform.GetSiblingIndex());
        }
    }
}
