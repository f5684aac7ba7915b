/*
 * Defines Lamp, an object type whose inspected properties cover a bool, a float, a ranged int,
 * double and byte, a string, a Vector3, a Color, an enum, a list and a texture. ResetLamp is shown
 * as a method button and counts its calls in Resets. LampWrapper fills its one field with the Lamp
 * on the GameObject it is built from.
 */
using System.Collections.Generic;
using Evvavo;
using UnityEngine;
using Varwin;
using Varwin.Public;

namespace PlatformTests.Inspected
{
    /// <summary>
    /// An object type with a property of each kind the inspector shows, and a method button.
    /// </summary>
    [EvvavoInspector("Lamp", "Лампа")]
    public class Lamp : VarwinObject
    {
        public enum Mode
        {
            Off,
            /// <summary>
            /// Item sets the text the inspector's dropdown shows for this member: Steady light in
            /// place of Steady.
            /// </summary>
            [Item("Steady light")] Steady,
            Blink
        }

        [EvvavoInspector("Lit")] public bool Lit { get; set; }
        [EvvavoInspector("Power")] public float Power { get; set; } = 1;
        [EvvavoInspector("Count"), EvvavoInspectorRange(0, 10)] public int Count { get; set; }
        [EvvavoInspector("Level"), EvvavoInspectorRange(0, 1)] public double Level { get; set; }
        [EvvavoInspector("Steps count"), EvvavoInspectorRange(0, 9)] public byte StepsCount { get; set; }
        [EvvavoInspector("Label")] public string Label { get; set; } = "";
        [EvvavoInspector("Offset")] public Vector3 Offset { get; set; }
        [EvvavoInspector("Tint")] public Color Tint { get; set; } = Color.white;
        [EvvavoInspector("Mode")] public Mode LampMode { get; set; }
        [EvvavoInspector("Steps")] public List<int> Steps { get; set; } = new List<int>();
        [EvvavoInspector("Picture")] public Texture Picture { get; set; }
        /// <summary>
        /// Has no inspector attribute. Only ResetLamp changes it, so tests can tell how many times
        /// the button ran on each lamp.
        /// </summary>
        public int Resets;

        [EvvavoInspector("Reset")]
        public void ResetLamp() => Resets++;
    }

    public class LampWrapper : Wrapper
    {
        public readonly Lamp Lamp_1a2b3c4d;

        public LampWrapper(GameObject gameObject) : base(gameObject)
        {
            // Looked up once at construction. If the GameObject has no Lamp, the field holds no
            // component.
            Lamp_1a2b3c4d = gameObject.GetComponent<Lamp>();
        }
    }
}
