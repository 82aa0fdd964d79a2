/*
 * Closes a window from a binding: setting the attached Close property to true on a window, or on
 * any element inside one, finds that window and closes it. GetClose and SetClose are the accessors
 * that XAML uses for the property.
 */
using System.Windows;


namespace NorreRex.View.FppLoadSave.Behaviours
{
    public static class WindowBehaviours
    {
        public static DependencyProperty CloseProperty =
            DependencyProperty.RegisterAttached("Close",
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
            // Only a change to true closes the window, because the callback runs on changes; a
            // value that is already true must go back to false before another true closes again.
            if (e.NewValue is bool && (bool)e.NewValue)
            {
                Window window = GetWindow(sender);
                if (window != null)
                    window.Close();
            }
        }

        private static Window GetWindow(DependencyObject sender)
        {
            Window window = null;

            // A window is used directly; otherwise Window.GetWindow finds the containing window,
            // which is null if the element sits in none, and then nothing closes.
            if (sender is Window)
                window = (Window)sender;

            if (window == null)
                window = Window.GetWindow(sender);

            return window;
        }
    }
}
