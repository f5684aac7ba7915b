using TMPro;
using UnityEngine;

namespace Evvavo
{
    /// <summary>
    /// The label that shows an element's full text while the pointer is over it.
    /// </summary>
    public class FullNameLabel : MonoBehaviour
    {
        [SerializeField] private TMP_Text _label;

        public void Show(string text)
        {
            _label.text = text;
            gameObject.SetActive(true);
        }

        public void Hide()
        {
            gameObject.SetActive(false);
        }
    }
}
