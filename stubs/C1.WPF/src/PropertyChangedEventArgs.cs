// Stand-in for C1.WPF.PropertyChangedEventArgs<T>: the old and new value of a changed property.
using System;

namespace C1.WPF
{
    public class PropertyChangedEventArgs<T> : EventArgs
    {
        public PropertyChangedEventArgs(T oldValue, T newValue)
        {
            OldValue = oldValue;
            NewValue = newValue;
        }

        public T OldValue { get; private set; }

        public T NewValue { get; private set; }
    }
}
