using TMPro;
using UnityEngine;

namespace Evvavo
{
    /// <summary>
    /// A label showing a full text (a tooltip) while the pointer is over what it names.
    /// </summary>
    public class FullNameLabel : MonoBehaviour
    {
        public TMP_Text Text;

        public void Show(string text)
        {
            Text.text = text;
            gameObject.SetActive(true);
        }

        public void Hide() => gameObject.SetActive(false);
    }
}
