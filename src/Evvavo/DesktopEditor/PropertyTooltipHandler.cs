/*
 * A tooltip that shows a property label's text, taken from the assigned label or else from a
 * TextMeshProUGUI on the same object.
 */
using TMPro;
using UnityEngine;

namespace Evvavo.DesktopEditor
{
    public class PropertyTooltipHandler : TooltipHandler
    {
        [SerializeField]
        private TextMeshProUGUI _propertyLabel;

        private void Awake()
        {
            if (!_propertyLabel)
            {
                _propertyLabel = GetComponent<TextMeshProUGUI>();
            }
        }

        private void Start()
        {
            // The base Start finds the UI manager; without this call the tooltip never shows.
            base.Start();
            
            // Copied once at start; later changes to the label text are not picked up.
            Text = _propertyLabel.text;
        }
    }
}
