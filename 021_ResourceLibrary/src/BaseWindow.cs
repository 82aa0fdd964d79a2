using System;
using System.Collections.Generic;
using System.Windows;

namespace ResourceLibrary
{
    /// <summary>
    /// Base of the modules' windows.
    /// </summary>
    public class BaseWindow : Window
    {
        /// <summary>
        /// Message types already registered by a window, shared by all windows.
        /// </summary>
        private static List<Type> _listMessageAttachedToChildForm = new List<Type>();

        public List<Type> GetListMessageAttachedToChildForm()
        {
            return _listMessageAttachedToChildForm;
        }
    }
}
