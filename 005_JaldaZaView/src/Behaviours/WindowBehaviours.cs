/*
 * Attached Close property that lets a binding close a window: a change to true closes the element
 * itself if it is a Window, otherwise the window that contains it.
 */
using System.Windows;

namespace JaldaZa.View.Behaviours
{
    public static class WindowBehaviours
    {
        public static DependencyProperty CloseProperty =
            DependencyProperty.RegisterAttached(
                "Close",
                typeof(bool),
                typeof(WindowBehaviours),
                new UIPropertyMetadata(false, OnClose));

        public static bool GetClose(DependencyObject source)
        {
            return (bool)source.GetValue(CloseProperty);
        }

        public static void SetClose(DependencyObject source, bool value)
        {
            source.SetValue(CloseProperty, value);
        }

        private static void OnClose(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            // Only a change to true acts, and the callback fires on changes only, so the value
            // must return to false before another true can close a window again.
            if (e.NewValue is bool == true && (bool)e.NewValue == true)
            {
                var window = GetWindow(sender);
                if (window != null)
                {
                    window.Close();
                }
            }
        }

        private static Window GetWindow(DependencyObject sender)
        {
            Window window = null;
            if (sender is Window)
            {
                window = (Window)sender;
            }
            if (window == null)
            {
                // Window.GetWindow returns null when the element is not inside a window, and in
                // that case nothing is closed.
                window = Window.GetWindow(sender);
            }
            return window;
        }
    }
}
