/*
 * Mirrors a Slider's minimum, maximum and current value into three text fields. It listens for
 * value changes only while enabled and removes the listener on disable, so repeated enable cycles
 * do not stack listeners.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Evvavo.Desktop
{
    public class SliderFields : MonoBehaviour
    {
        public Slider Slider;
        public TMP_Text MinValueField;
        public TMP_Text MaxValueField;
        public TMP_Text ValueField;

        private void OnEnable()
        {
            // Minimum and maximum are read only on enable. A change to the slider's range while
            // the component is enabled is not shown until the next enable.
            MinValueField.text = $"{Slider.minValue}";
            MaxValueField.text = $"{Slider.maxValue}";
            ValueField.text = $"{Slider.value}";
            
            Slider.onValueChanged.AddListener(OnValueChanged);
        }
        private void OnDisable()
        {
            Slider.onValueChanged.RemoveListener(OnValueChanged);
        }
        
        private void OnValueChanged(float arg0)
        {
            // Reads Slider.value rather than the argument; both carry the new value.
            ValueField.text = $"{Slider.value}";
        }
    }
}
