// Stand-in for C1.WPF.C1ComboBox: a WPF ComboBox that also raises SelectedValueChanged with the old
// and new selected value whenever the selection changes.
using System;
using System.Windows;
using System.Windows.Controls;

namespace C1.WPF
{
    public class C1ComboBox : ComboBox
    {
        public event EventHandler<PropertyChangedEventArgs<object>> SelectedValueChanged;

        static C1ComboBox()
        {
            SelectedValueProperty.OverrideMetadata(typeof(C1ComboBox), new FrameworkPropertyMetadata(OnSelectedValuePropertyChanged));
        }

        private static void OnSelectedValuePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            C1ComboBox combo = (C1ComboBox)d;
            if (combo.SelectedValueChanged != null)
                combo.SelectedValueChanged(combo, new PropertyChangedEventArgs<object>(e.OldValue, e.NewValue));
        }
    }
}
