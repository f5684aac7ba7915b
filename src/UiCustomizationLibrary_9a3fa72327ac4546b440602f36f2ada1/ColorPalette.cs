/*
 * An editable palette asset whose entries are flattened into two parallel arrays, names and
 * values, with one shared index per entry that ColorizableUIElement reads.
 */
using System;
using UnityEngine;

namespace UiCustomizationLibrary_9a3fa72327ac4546b440602f36f2ada1
{
    [CreateAssetMenu(fileName = "UI color palette", menuName = "Varwin/UI color palette")]
    public class ColorPalette : ScriptableObject
    {
        [SerializeField] public Varwin.Public.LocalizedDictionary<string> PaletteName;
        [SerializeField] public ColorEntry[] ColorsEntries;
        [field: SerializeField, HideInInspector] public string[] ColorNames { get; private set; }
        [field: SerializeField, HideInInspector] public Color[] ColorValues { get; private set; }

        public event Action ColorChanged;

        public void OnValidate()
        {
            // With no entries the method returns early, keeping the previously stored arrays and
            // raising no event.
            if (ColorsEntries == null || ColorsEntries.Length == 0)
            {
                return;
            }
            ColorNames = new string[ColorsEntries.Length];
            ColorValues = new Color[ColorsEntries.Length];
            for (int i = 0; i < ColorsEntries.Length; i++)
            {
                ColorEntry colorItem = ColorsEntries[i];
                // Only the English name is stored, so elements later match against English text.
                ColorNames[i] = colorItem.Name.GetValue(SystemLanguage.English);
                ColorValues[i] = colorItem.Color;
            }
            ColorChanged?.Invoke();
        }
    }
}
