// Stand-in for XPExplorerBar.TaskPane: the pane that stacks the Expando groups, built over a WinForms Panel.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace XPExplorerBar
{
    public class TaskPane : Panel, ISupportInitialize
    {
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
                for (int i = expandos.Length - 1; i >= 0; i--)
                {
                    expandos[i].Dock = DockStyle.Top;
                    _owner.Controls.Add(expandos[i]);
                }
            }
        }
    }

    public class TaskPaneInfo
    {
        public Color GradientStartColor { get; set; }
        public Color GradientEndColor { get; set; }
    }
}
