/*
 * Hooks three handlers onto an element while DragSource is non-null and unhooks them when it is
 * set back to null. The left-button press stores its position in one static field shared by all
 * elements. A later move with the button held starts DoDragDrop once it passes the system drag
 * distance and the source offers effects and non-null data.
 */
using System.Windows;
using System.Windows.Input;

namespace ResourceLibrary.Control.DragAndDrop
{
    /// <summary>
    /// Attached behaviour: setting DragSource on an element starts a drag when the mouse moves
    /// with the left button down; effects and data come from that IDragSource, asked with the
    /// element's DataContext. GiveFeedback of every source is passed on through DragGiveFeedback.
    /// </summary>
    public class DragSourceBehaviour
    {
        public static readonly DependencyProperty DragSourceProperty =
            DependencyProperty.RegisterAttached("DragSource", typeof(IDragSource), typeof(DragSourceBehaviour),
                new PropertyMetadata(null, OnPropertyChanged));

        public static event GiveFeedbackEventHandler DragGiveFeedback;

        /// <summary>
        /// Position of the last left-button press relative to the root element; moves are measured
        /// from it.
        /// </summary>
        private static Point _startPoint;

        public static IDragSource GetDragSource(DependencyObject d)
        {
            return (IDragSource)d.GetValue(DragSourceProperty);
        }

        public static void SetDragSource(DependencyObject d, IDragSource value)
        {
            d.SetValue(DragSourceProperty, value);
        }

        private static void OnPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // The property works only on a UIElement; the cast throws on any other object.
            UIElement uiElement = (UIElement)d;

            if (e.NewValue != null)
            {
                uiElement.PreviewMouseLeftButtonDown += MouseLeftButtonDown;
                uiElement.PreviewMouseMove += MouseMove;
                uiElement.GiveFeedback += GiveFeedback;
            }
            else
            {
                uiElement.PreviewMouseLeftButtonDown -= MouseLeftButtonDown;
                uiElement.PreviewMouseMove -= MouseMove;
                uiElement.GiveFeedback -= GiveFeedback;
            }
        }

        private static void MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            _startPoint = e.GetPosition(null);
        }

        private static void MouseMove(object sender, MouseEventArgs e)
        {
            if (e.LeftButton != MouseButtonState.Pressed)
                return;

            Vector diff = _startPoint - e.GetPosition(null);
            // The move is ignored only while both axes stay under their threshold: with thresholds
            // of 4, a move of (3, 2) is ignored and one of (5, 0) starts the drag.
            if (System.Math.Abs(diff.X) < SystemParameters.MinimumHorizontalDragDistance
                && System.Math.Abs(diff.Y) < SystemParameters.MinimumVerticalDragDistance)
                return;

            FrameworkElement element = (FrameworkElement)sender;
            IDragSource dragSource = GetDragSource(element);
            DragDropEffects effects = dragSource.GetDragEffects(element.DataContext);
            // A source that offers no effects or no data cancels the drag without a message.
            if (effects == DragDropEffects.None)
                return;

            object data = dragSource.GetData(element.DataContext);
            if (data == null)
                return;

            // Blocks until the drop ends or is cancelled.
            DragDrop.DoDragDrop(element, new DataObject(data), effects);
        }

        private static void GiveFeedback(object sender, GiveFeedbackEventArgs e)
        {
            if (DragGiveFeedback != null)
                DragGiveFeedback(sender, e);
        }
    }
}
