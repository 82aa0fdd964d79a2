// Stand-in for XPExplorerBar.TaskItem: a link-like entry of an Expando, built over a WinForms Button.
using System.Drawing;
using System.Windows.Forms;

namespace XPExplorerBar
{
    public class TaskItem : Button
    {
        private readonly TaskItemInfo _customSettings = new TaskItemInfo();

        /// <summary>A link: its image before its text, no button border.</summary>
        public TaskItem()
        {
            FlatStyle = FlatStyle.Flat;
            FlatAppearance.BorderSize = 0;
            ImageAlign = ContentAlignment.MiddleLeft;
            TextImageRelation = TextImageRelation.ImageBeforeText;
        }

        public TaskItemInfo CustomSettings
        {
            get { return _customSettings; }
        }
    }

    public class TaskItemInfo
    {
        public Color LinkColor { get; set; }
        public Color HotLinkColor { get; set; }
    }
}
