/*
 * Pairs a localized colour name with its colour value; palettes hold an array of these.
 */
using System;
using UnityEngine;

namespace UiCustomizationLibrary_9a3fa72327ac4546b440602f36f2ada1
{
    [Serializable]
    public class ColorEntry
    {
        [field: SerializeField] public Varwin.Public.LocalizedDictionary<string> Name { get; set; }
        [field: SerializeField] public Color Color { get; set; }
    }
}
