// Stand-in of Netcode's NetworkVariable<T>: a value that raises OnValueChanged when it changes.
// Writing Value on a client stands for the server's change arriving there.
using System.Collections.Generic;

namespace Unity.Netcode
{
    public class NetworkVariable<T> : NetworkVariableBase
    {
        public delegate void OnValueChangedDelegate(T previousValue, T newValue);

        public OnValueChangedDelegate OnValueChanged;

        private T _value;

        public NetworkVariable(T value = default, NetworkVariableReadPermission readPerm = DefaultReadPerm,
            NetworkVariableWritePermission writePerm = DefaultWritePerm) : base(readPerm, writePerm)
        {
            _value = value;
        }

        public T Value
        {
            get => _value;
            set
            {
                if (EqualityComparer<T>.Default.Equals(_value, value))
                {
                    return;
                }

                var previousValue = _value;
                _value = value;
                OnValueChanged?.Invoke(previousValue, value);
            }
        }
    }
}
