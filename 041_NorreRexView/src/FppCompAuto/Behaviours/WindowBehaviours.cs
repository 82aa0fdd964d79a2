using System.Windows;

namespace NorreRex.View.FppCompAuto.Behaviours
{
    /// <summary>
    /// This class handles logic required for the closing of closing a window.
    /// </summary>
    public static class WindowBehaviours
    {
        /// <summary>
        /// DependencyProperty to register a boolean with WindowBehaviours, thus allows
        /// dialog windows to close on binding provided that source field/property is a boolean
        /// </summary>
        public static DependencyProperty CloseProperty =
            DependencyProperty.RegisterAttached("Close", typeof(bool), typeof(WindowBehaviours), new UIPropertyMetadata(false, OnClose));

        public static bool GetClose(DependencyObject source)
        {
            return (bool)source.GetValue(CloseProperty);
        }

        public static void SetClose(DependencyObject source, bool value)
        {
            source.SetValue(CloseProperty, value);
        }

        /// <summary>
        /// Closes the window if its value has been set to true.
        /// </summary>
        /// <param name="sender">window that we're looking at closing</param>
        /// <param name="e"></param>
        private static void OnClose(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            // Only a change to true closes the window. Setting the value back to false does
            // nothing, so the window cannot be reopened this way.
            if (e.NewValue is bool && (bool)e.NewValue)
            {
                // The property can be attached to a window or to any element inside one. In either
                // case the hosting window is the one that gets closed.
                var w = GetWindow(sender);
                if (w != null) w.Close();
            }
        }

        /// <summary>
        /// Returns the specified sender as a window
        /// </summary>
        /// <param name="sender">the window we're trying to downcast</param>
        /// <returns>null if sender isn't indeed a window, otherwise the downcast version</returns>
        private static Window GetWindow(DependencyObject sender)
        {
            Window window = null;

            // A Window is used directly; any other element is resolved to its containing window.
            // The result is null when the element is not hosted in a window yet.
            if (sender is Window) window = (Window)sender;
            if (window == null) window = Window.GetWindow(sender);  // Gets the parent window of this sender

            return window;
        }
    }
}
