/*
 * Holds a report's drawing settings: its name, the current line width and the widths on offer.
 * Only LineWidth raises PropertyValueChanged when set; ReportName and AllowedLineWidths change
 * silently.
 */
using System;

namespace DorraLor.FpReport.Wpf.Views
{
    public class ReportDrawInfo
    {
        public delegate void PropertyValueChangedHandler<T>(object sender, PropertyValueChangedEventArgs<int> e);
        public event PropertyValueChangedHandler<int> PropertyValueChanged;

        private string _reportName = String.Empty;
        private int _lineWidth = 1;
        public ReportDrawInfo()
        {
        }

        public ReportDrawInfo(string reportName, int lineWidth, int[] lineWidthArray)
        {
            _reportName = reportName;
            _lineWidth = lineWidth;
            AllowedLineWidths = lineWidthArray;
        }

        public string ReportName 
        {
            get { return _reportName; }
            set { _reportName = value; }
        }

        public int LineWidth
        {
            get { return _lineWidth; }
            set 
            {
                // The event fires on every assignment, even when the width is unchanged, and only
                // after the field is updated, so handlers reading LineWidth see the new value.
                _lineWidth = value;
                OnPropertyChanged("LineWidth", _lineWidth);
            }
        }

        public int[] AllowedLineWidths
        {
            get;
            set;
        }
        
        protected void OnPropertyChanged(string name, int value)
        {
            // Copying the delegate to a local keeps the null check and the call on the same
            // handler list even if a subscriber detaches in between.
            PropertyValueChangedHandler<int> handler = PropertyValueChanged;
            if (handler != null)
            {
                handler(this, new PropertyValueChangedEventArgs<int>(name, value));
            }
        }
    }
}
