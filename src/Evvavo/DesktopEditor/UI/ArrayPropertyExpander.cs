/*
 * Shows either a collapsed placeholder or the array's container depending on the toggled bool, and
 * rebuilds the layout on the next frame when the object is active; disabling stops that pending
 * rebuild.
 */
using UnityEngine;

namespace Evvavo.DesktopEditor.UI
{
    public class ArrayPropertyExpander : MonoBehaviour
    {
        [SerializeField]private GameObject Collapsed;
        [SerializeField]private ArrayPropertyField ArrayPropertyField;
        public void OnValueChanged(bool value)
        {
            Collapsed.SetActive(!value);
            ArrayPropertyField.ArrayContainer.gameObject.SetActive(value);

            if (gameObject && gameObject.activeInHierarchy)
                StartCoroutine(ArrayPropertyField.RebuildLayoutOnNextFrame());
        }

        private void OnDisable()
        {
            StopAllCoroutines();
        }
    }
}
