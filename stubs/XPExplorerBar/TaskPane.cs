// Stand-in for XPExplorerBar.TaskPane: the pane that stacks the Expando groups, built over a WinForms Panel.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace XPExplorerBar
{
    public class TaskPane : Panel, ISupportInitialize
    {
        private const int Spacing = 12;
        private readonly TaskPaneInfo _customSettings = new TaskPaneInfo();
        private readonly ExpandoCollection _expandos;

        public TaskPane()
        {
            _expandos = new ExpandoCollection(this);
        }

        public TaskPaneInfo CustomSettings
        {
            get { return _customSettings; }
        }

        public ExpandoCollection Expandos
        {
            get { return _expandos; }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        /// <summary>
        /// The visible groups are stacked from the top, Spacing pixels apart, so that a group that
        /// expands or collapses moves the groups below it.
        /// </summary>
        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            int top = AutoScrollPosition.Y + Spacing;
            foreach (Control expando in Controls)
            {
                if (!expando.Visible)
                    continue;
                expando.Top = top;
                top += expando.Height + Spacing;
            }
        }

        public class ExpandoCollection
        {
            private readonly TaskPane _owner;

            internal ExpandoCollection(TaskPane owner)
            {
                _owner = owner;
            }

            /// <summary>The groups are stacked top-down in the given order.</summary>
            public void AddRange(Expando[] expandos)
            {
                _owner.Controls.AddRange(expandos);
            }
        }
    }

    public class TaskPaneInfo
    {
        public Color GradientStartColor { get; set; }
        public Color GradientEndColor { get; set; }
    }
}
