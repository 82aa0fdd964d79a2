using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;
using C1.Win;
using C1.Framework;

namespace C1.Win.C1InputPanel
{
    /// <summary>
    /// Provides a base class for controls that may be viewed through scroll bars if the client area is too small 
    /// to display all the contents.
    /// </summary>
    [ToolboxItem(false), EditorBrowsable(EditorBrowsableState.Never)]
    public class C1InputPanelBase : XView
    {
        #region XView Members

        /// <summary>
        /// Gets or sets the normalized scroll position.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override Point ScrollPosition
        {
            get
            {
                return base.ScrollPosition;
            }
            // Assignments are ignored on purpose, so the scroll position can only be read here and
            // never set through this property.
            set
            {
                // do nothing!!!
            }
        }
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="C1.Win.C1InputPanel.C1InputPanelBase"/> class.
        /// </summary>
        public C1InputPanelBase()
        {
        }
    }
}
