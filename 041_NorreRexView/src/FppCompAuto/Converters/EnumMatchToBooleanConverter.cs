using System;
using System.Windows.Data;
using System.Windows;
using System.Globalization;

namespace NorreRex.View.FppCompAuto.Converters
{
    /// <summary>
    /// This class helps to correctly bind the radio buttons to the Enumeration 
    /// </summary>
    public class EnumMatchToBooleanConverter : IValueConverter
    {

        #region IValueConverter Members
        /// <summary>
        /// This is called when we try to initially draw the radio button correctly, this will
        /// check to see if the passed in parameter is indeed the one that should be marked as checked.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Let's make sure that things are properly formed
            if (value == null || parameter == null)
                return false;

            // Both sides are compared as strings, ignoring case. This lets the converter parameter
            // be written as plain text in XAML, for example "Dist" matches the enum value Dist.
            string checkValue = value.ToString();
            string targetValue = parameter.ToString();
            return checkValue.Equals(targetValue,
                     StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// This is called when we've clicked on a radio button, and now we need to update our
        /// source property bound to the group of radio buttons.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public object ConvertBack(object value, Type targetType,
                                  object parameter, CultureInfo culture)
        {
            // Normally this should always be true, since the only check we care about is the one that is checked
            // so we will just return the appropriate value
            if (!value.Equals(true))
                return DependencyProperty.UnsetValue;

           // Only a radio button that becomes checked writes its parameter back. Unchecking
           // returns UnsetValue, so the button losing its check in the group does not overwrite
           // the source.
           return parameter;
        }
        #endregion

    }
}
