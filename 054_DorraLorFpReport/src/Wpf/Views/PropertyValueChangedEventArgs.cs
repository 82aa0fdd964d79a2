/*
 * Carries a property's name and its new value to handlers of a change event; both are set once in
 * the constructor and are read-only.
 */
using System;

namespace DorraLor.FpReport.Wpf.Views
{
    public class PropertyValueChangedEventArgs<T> : EventArgs
    {
        private T _propValue;
        private string _propName = String.Empty;

        public PropertyValueChangedEventArgs(string propertyName, T value)
        {
            _propValue = value;
            _propName = propertyName;
        }

        public string PropertyName
        {
            get { return _propName; }
        }

        public T PropertyValue
        {
            get { return _propValue; }
        }
    }
}
