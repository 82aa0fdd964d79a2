/*
 * Attached properties let XAML give any UIElement a command and a parameter for it, and a left
 * mouse press on that element runs the command with that parameter. Setting the command subscribes
 * the press handler. The handler reads both values at click time, so later changes to either one
 * still apply. Coercion turns a null parameter into a new Anta.
 */
using System.Windows;
using System.Windows.Input;
using ResourceLibrary;
using CysaRio.Model;
using CysaRio.ViewModel;

namespace CysaRio.View.Behaviors
{
    class AntaSelector
    {
        /// <summary>
        /// Setup is the change callback, so it runs when a command is assigned to an element, not
        /// when the value is read.
        /// </summary>
        public static readonly DependencyProperty UpCommandProperty = DependencyProperty.RegisterAttached(
          "UpCommand", typeof(ICommand), typeof(AntaSelector), new PropertyMetadata(null, Setup));

        /// <summary>
        /// This property has only a coerce callback, so changing it subscribes nothing. It only
        /// supplies what Execute receives.
        /// </summary>
        public static readonly DependencyProperty UpCommandParameterProperty = DependencyProperty.RegisterAttached(
            "UpCommandParameter", typeof(object), typeof(AntaSelector), new PropertyMetadata(null, null, CoerceUpCommandParameter));


      
        public static ICommand GetUpCommand(DependencyObject obj)
        {
            return (ICommand)obj.GetValue(UpCommandProperty);
        }

        public static void SetUpCommand(DependencyObject obj, ICommand value)
        {
            obj.SetValue(UpCommandProperty, value);
        }

        public static object GetUpCommandParameter(DependencyObject obj)
        {
            return obj.GetValue(UpCommandParameterProperty);
        }

        public static void SetUpCommandParameter(DependencyObject obj, object value)
        {
            obj.SetValue(UpCommandParameterProperty, value);
        }

        /// <summary>
        /// When null is set as the parameter, a new Anta is stored instead, so the command receives
        /// an Anta rather than null. Any other value is kept as given.
        /// </summary>
        private static object CoerceUpCommandParameter(DependencyObject d, object baseValue)
        {
            

             if (baseValue == null)
                 return new Anta();
            return baseValue; 
        }

        /// <summary>
        /// Only UIElement targets that now hold a non-null command subscribe. Setting the command
        /// back to null adds no handler and removes none. The click then finds a null command and
        /// does nothing.
        /// </summary>
        private static void Setup(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            var ctl = obj as UIElement;
            if (ctl != null && (GetUpCommand(ctl) != null ))
            {
                ctl.MouseLeftButtonDown += new MouseButtonEventHandler(Ctl_MouseLeftButtonDown);
            }
           
        }

        static void Ctl_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            ICommand command = null;

            // The values are read on each press, not captured at subscription.
            var ctl = sender as UIElement;
            object param = GetUpCommandParameter(ctl);
            command = GetUpCommand(ctl);
            
            if (command != null)
                command.Execute(param);
        }


    }
}
