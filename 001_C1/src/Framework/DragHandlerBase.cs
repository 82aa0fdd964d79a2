/*
 * Provides a plain layout panel used as a base for drag handles and glyph cells, and a container
 * that builds and holds one calendar panel. The container passes both styling calls straight to
 * that calendar.
 */
using System.Windows.Forms;
using C1.Framework;

namespace C1.Framework
{
    internal class DragHandlerBase : LayoutPanel
    {
        public DragHandlerBase(HtmlStyle style)
            : base(style, true)
        {
        }

        public DragHandlerBase()
            : this((HtmlStyle)null)
        {
        }
    }
}

namespace C1.Win.C1InputPanel
{
    internal class PanelContainer : StyleableElement
    {
        private CalendarPanel calendar;

        
        internal PanelContainer(SimplePanelOwner owner)
            : base(owner)
        {
            this.calendar = new CalendarPanel(owner);
            this.Children().Add(this.calendar);
        }
        
        internal CalendarPanel Content()
        {
            return this.calendar;
        }        
      
        /// <summary>
        /// Returns the shared empty list, not the calendar, so code walking GetChildren never
        /// reaches the calendar even though it sits in Children().
        /// </summary>
        internal override ElementCollection GetChildren()
        {
            return InputUtil.EmptyElementList;
        }

        internal override void ApplyStyle(StyleSetBuilder styles)
        {
            this.calendar.ApplyStyle(styles);
        }

        internal override void ApplyStyleSet(InputPanelTheme.ThemeStyleSet2 styles)
        {
            this.calendar.ApplyCalendarStyle(styles);
        }
    }
}
