using System;

namespace Varwin.Core.Behaviours.ConstructorLib
{
    /// <summary>
    /// Use and grab of the object. The input system (here the start's typed lines) calls Use,
    /// UnUse, Grab and UnGrab; the events tell the logic, use only while the object is usable.
    /// </summary>
    public class InteractionBehaviour : VarwinBehaviour
    {
        public enum Using
        {
            Usable,
            Disabled,
            Enabled = Usable,
            On = Usable,
            Off = Disabled
        }

        public enum Touching
        {
            Touchable
        }

        public event Action<object, Wrapper> OnObjectUsed;
        public event Action<object, Wrapper> OnObjectNotUsed;
        public event Action<object, Wrapper> OnObjectGrabbed;
        public event Action<object, Wrapper> OnObjectUnGrabbed;

        private bool _usable = true;
        private bool _using;

        public bool Touchable { get; private set; }

        public Using UsingSetter
        {
            set => _usable = value == Using.Usable;
        }

        public Touching TouchingSetter
        {
            set => Touchable = value == Touching.Touchable;
        }

        public bool IsUsing() => _using;

        public void Use(object hand)
        {
            if (_usable)
            {
                _using = true;
                OnObjectUsed?.Invoke(hand, Wrapper);
            }
        }

        public void UnUse(object hand)
        {
            if (_using)
            {
                _using = false;
                OnObjectNotUsed?.Invoke(hand, Wrapper);
            }
        }

        public void Grab(object hand) => OnObjectGrabbed?.Invoke(hand, Wrapper);

        public void UnGrab(object hand) => OnObjectUnGrabbed?.Invoke(hand, Wrapper);
    }
}
