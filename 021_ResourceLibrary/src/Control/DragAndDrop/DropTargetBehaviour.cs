/*
 * An attached property lets any UIElement forward its WPF DragOver and Drop events to an
 * IDropTarget. Setting the property to a target subscribes both handlers, and setting it to null
 * removes them. Each handler reads the target from the sender when the event fires.
 */
using System.Windows;

namespace ResourceLibrary.Control.DragAndDrop
{
    public class DropTargetBehaviour
    {
        public static readonly DependencyProperty DropTargetProperty =
            DependencyProperty.RegisterAttached("DropTarget", typeof(IDropTarget), typeof(DropTargetBehaviour),
                new PropertyMetadata(null, OnPropertyChanged));

        public static IDropTarget GetDropTarget(DependencyObject d)
        {
            return (IDropTarget)d.GetValue(DropTargetProperty);
        }

        public static void SetDropTarget(DependencyObject d, IDropTarget value)
        {
            d.SetValue(DropTargetProperty, value);
        }

        /// <summary>
        /// The cast throws if the property is set on a DependencyObject that is not a UIElement.
        /// </summary>
        private static void OnPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            UIElement uiElement = (UIElement)d;

            if (e.NewValue != null)
            {
                uiElement.DragOver += DragOver;
                uiElement.Drop += Drop;
            }
            else
            {
                uiElement.DragOver -= DragOver;
                uiElement.Drop -= Drop;
            }
        }

        /// <summary>
        /// Marking the event handled stops it from reaching ancestor handlers that did not register
        /// for handled events.
        /// </summary>
        private static void Drop(object sender, DragEventArgs e)
        {
            IDropTarget dropTarget = GetDropTarget((DependencyObject)sender);
            dropTarget.Drop(sender, e.Data);
            e.Handled = true;
        }

        /// <summary>
        /// The target decides the cursor effect, for example Copy or None, based on the dragged
        /// data.
        /// </summary>
        private static void DragOver(object sender, DragEventArgs e)
        {
            IDropTarget dropTarget = GetDropTarget((DependencyObject)sender);
            e.Effects = dropTarget.GetDropEffects(e.Data);
            e.Handled = true;
        }
    }
}
