// Stand-in for C1.WPF.Extended.C1Expander: a WPF Expander that also raises IsExpandedChanged with
// the old and new value whenever it opens or closes.
using System;
using System.Windows;
using System.Windows.Controls;

namespace C1.WPF.Extended
{
    public class C1Expander : Expander
    {
        public event EventHandler<PropertyChangedEventArgs<bool>> IsExpandedChanged;

        protected override void OnExpanded()
        {
            base.OnExpanded();
            OnIsExpandedChanged(false, true);
        }

        protected override void OnCollapsed()
        {
            base.OnCollapsed();
            OnIsExpandedChanged(true, false);
        }

        private void OnIsExpandedChanged(bool oldValue, bool newValue)
        {
            if (IsExpandedChanged != null)
                IsExpandedChanged(this, new PropertyChangedEventArgs<bool>(oldValue, newValue));
        }
    }
}
