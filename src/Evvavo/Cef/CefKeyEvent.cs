/*
 * Key event passed by value to Browser_SendKeyEvent. Fields are laid out sequentially, so their
 * order and widths must match the native struct.
 */
namespace Evvavo.Cef
{
    public struct CefKeyEvent
    {
        public CefKeyEventType Type;
        public uint Modifiers;
        public int WindowsKeyCode;
        public int NativeKeyCode;
        public int IsSystemKey;
        public ushort Character;
        public ushort UnmodifiedCharacter;
        public int FocusOnEditableField;
    }
}
