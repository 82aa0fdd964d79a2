// Stand-in for C1.WPF.C1ProgressIndicator: a header over an indeterminate progress bar that runs
// while IsActive is true.
using System.Windows;
using System.Windows.Controls;

namespace C1.WPF
{
    public class C1ProgressIndicator : HeaderedContentControl
    {
        public static readonly DependencyProperty IsActiveProperty = DependencyProperty.Register(
            "IsActive", typeof(bool), typeof(C1ProgressIndicator), new PropertyMetadata(false, OnIsActiveChanged));

        public static readonly DependencyProperty HeaderFontSizeProperty = DependencyProperty.Register(
            "HeaderFontSize", typeof(double), typeof(C1ProgressIndicator), new PropertyMetadata(12.0, OnHeaderFontSizeChanged));

        private readonly TextBlock _header = new TextBlock { HorizontalAlignment = HorizontalAlignment.Center };
        private readonly ProgressBar _bar = new ProgressBar { Height = 12, Margin = new Thickness(8), Visibility = Visibility.Hidden };

        public C1ProgressIndicator()
        {
            StackPanel panel = new StackPanel { VerticalAlignment = VerticalAlignment.Center };
            panel.Children.Add(_header);
            panel.Children.Add(_bar);
            Content = panel;
        }

        public bool IsActive
        {
            get { return (bool)GetValue(IsActiveProperty); }
            set { SetValue(IsActiveProperty, value); }
        }

        public double HeaderFontSize
        {
            get { return (double)GetValue(HeaderFontSizeProperty); }
            set { SetValue(HeaderFontSizeProperty, value); }
        }

        protected override void OnHeaderChanged(object oldHeader, object newHeader)
        {
            base.OnHeaderChanged(oldHeader, newHeader);
            _header.Text = newHeader == null ? "" : newHeader.ToString();
        }

        private static void OnIsActiveChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            C1ProgressIndicator pi = (C1ProgressIndicator)d;
            pi._bar.IsIndeterminate = (bool)e.NewValue;
            pi._bar.Visibility = (bool)e.NewValue ? Visibility.Visible : Visibility.Hidden;
        }

        private static void OnHeaderFontSizeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((C1ProgressIndicator)d)._header.FontSize = (double)e.NewValue;
        }
    }
}
