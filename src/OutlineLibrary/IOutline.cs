/*
 * Contract letting one highlighter switch outlines and set their colour and width.
 */
using UnityEngine;

namespace OutlineLibrary
{
    public interface IOutline
    {
        bool IsEnabled { get; set; }

        void SetOutline(Color color, float width);
    }
}
