/*
 * Arranges the input panel's child elements in a flowing layout. Items go left to right and wrap
 * on row, column or group breaks. A section starts a new full-width block and can hide the items
 * after it. After placing items, PaintChildren sizes the panel, stretches every section to a
 * common width and mirrors the positions for right-to-left. Render then centres each row
 * vertically. Draw adds highlight borders around items whose cd() is non-empty.
 */
#nullable disable
namespace C1.Win.C1InputPanel;
#nullable restore

using System.Drawing;
using C1.Framework;

internal class LayoutPanelElement : ContainerElement
{
    private InputPanelElement panelElement;

    /// <summary>
    /// A single style instance, with a solid border set once, is reused for every highlight drawn
    /// in Draw.
    /// </summary>
    private HtmlStyle highlightStyle;

    internal LayoutPanelElement(InputPanelElement panelElement):base()
    {
        this.panelElement = panelElement;
        highlightStyle = new HtmlStyle();
        highlightStyle.a(BorderStyle2.Solid);
        this.a2(true);
    }

    public override void Render(Graphics graphics)
    {
        if (@do())
        {
            this.PaintChildren(graphics);
            this.AlignRowsVertically();
            this.ay(false);
        }
    }

    public override void Draw(Graphics graphics, Rectangle bounds)
    {
        base.Draw(graphics, bounds);
        C1InputPanel panel = panelElement.GetInputPanel();
        // Highlights are drawn only when the panel is visible, not in design mode, and a2 is
        // non-zero. Each rectangle is the child's content rectangle inflated by a2 on every side.
        // CustomStyle selects ElementBorder.a() in place of a border a2 wide.
        int highlightWidth = panel.a2;
        if (panel.Visible && !panel.InDesignMode && highlightWidth != 0)
        {
            highlightStyle.d(panel.a1);
            highlightStyle.a(panel.CustomStyle ? ElementBorder.a() : new ElementBorder(highlightWidth));
            foreach (Cell child in this.Children())
            {
                IInputElement element = child as IInputElement;
                if (element != null && element.dk() && element.cd().Length > 0)
                {
                    Rectangle rect = element.Content().d(null);
                    rect.Inflate(highlightWidth, highlightWidth);
                    highlightStyle.a(graphics, null, null, rect);
                }
            }
        }
    }

    /// <summary>
    /// Runs in passes: position each item, size the panel, widen and re-render the sections, size
    /// again, mirror for right-to-left if needed, and finally render every child. In design mode
    /// every item counts as Visible, so collapsed items are laid out too.
    /// </summary>
    protected override void PaintChildren(Graphics graphics)
    {
        Size spacing = da().j();
        C1InputPanel panel = panelElement.GetInputPanel();
        int indent = panel.c(panel.GroupIndent);
        bool designMode = panel.InDesignMode;
        Rectangle bounds = c6();
        int columnLeft = bounds.X;
        int columnRight = columnLeft;
        int columnTop = bounds.Y;
        int bottom = columnTop;
        int rowBottom = columnTop;
        bool first = true;
        bool collapsed = false;
        ElementCollection children = this.Children();
        Point position = new Point(columnLeft + indent, bounds.Y);
        for (int index = 0; index < children.Count; index++)
        {
            IInputElement element = (IInputElement)children.a(index);
            Visibility visibility = Visibility.Visible;
            if (!designMode)
            {
                visibility = element.cc().Visibility;
            }
            if (visibility != Visibility.Collapsed)
            {
                bool isSection = false;
                // A section is rendered with n(-1) and starts at the left edge with no indent,
                // below everything placed so far. It adds half the indent as a gap unless it is
                // the first item. Its k() result decides whether the items after it are hidden.
                if (element is SectionElement)
                {
                    isSection = true;
                    element.n(-1);
                    position.X = bounds.X;
                    position.Y = bottom;
                    if (!first)
                    {
                        position.Y += indent / 2;
                    }
                    columnTop = bottom = position.Y;
                    rowBottom = columnTop;
                    columnLeft = bounds.X;
                    columnRight = columnLeft;
                    collapsed = ((SectionElement)element).k();
                }
                else
                {
                    // Items under a section whose k() is true get au(false) and take up no space
                    // until the next section. Hidden items also get au(false), but they are still
                    // positioned.
                    if (collapsed)
                    {
                        element.au(false);
                        continue;
                    }
                    element.au(visibility == Visibility.Visible);
                }
                first = false;
                if (element.@do())
                {
                    element.Render(graphics);
                }
                element.c(position);
                bottom = System.Math.Max(bottom, position.Y + element.dw());
                rowBottom = System.Math.Max(rowBottom, position.Y + element.dw());
                BreakType breakType = element.bx();
                if (!isSection)
                {
                    columnRight = System.Math.Max(columnRight, position.X + element.cw());
                    // An item directly before a visible section is forced to a row break, so the
                    // section always starts on a fresh row.
                    if (IsFollowedBySection(children, index, designMode))
                    {
                        breakType = BreakType.Row;
                    }
                }
                // None advances X by the item width plus spacing. Row returns to the column's left
                // edge plus indent and drops below the tallest item in the row; for example, a
                // rowBottom of 40 and a spacing of 4 give Y 44. Column starts beside the widest
                // item so far, at columnTop. Group restarts at the left edge below everything
                // placed so far, without adding spacing.
                switch (breakType)
				{
				case BreakType.None:
                	position.X += element.cw() + spacing.Width;
                	break;
				case BreakType.Row:
					if (!isSection)
					{
						columnRight = System.Math.Max(columnRight, position.X + element.cw());
					}
                	position.X = columnLeft + indent;
                	position.Y = rowBottom + spacing.Height;
                	bottom = System.Math.Max(bottom, position.Y);
                	break;
				case BreakType.Column:
                	columnLeft = columnRight + spacing.Width;
                	bottom = System.Math.Max(bottom, rowBottom + spacing.Height);
                	position = new Point(columnLeft + indent, columnTop);
                	rowBottom = position.Y;
                	break;
				case BreakType.Group:
					columnLeft = bounds.X;
					columnRight = columnLeft;
					position.X = columnLeft + indent;
					position.Y = bottom;
					columnTop = bottom;
					rowBottom = position.Y;
					break;
                }
                // After a section, columns start beneath it, not at the section's own top.
                if (isSection)
                {
                    columnTop = position.Y;
                }
            }
        }
        this.ArrangeChildren(graphics, false);
        bounds = c6();
        // The width is the larger of the content width and the panel's client width from
        // panelElement.da(). When v().dk() is true, v()'s width plus 2 is taken from the client
        // width and 2 from the content width.
        int availableWidth = panelElement.da().c(panel.ClientRectangle).Width;
        int contentWidth = bounds.Width;
        if (panelElement.v().dk())
        {
            availableWidth -= panelElement.v().cw() + 2;
            contentWidth -= 2;
        }
        bounds.Width = System.Math.Max(contentWidth, availableWidth);
        int sectionWidth = -1;
        foreach (IInputElement child in children)
        {
            if (child is SectionElement)
            {
                if (designMode || child.cc().Visibility != Visibility.Collapsed)
                {
                    // Every visible section gets the same width, taken once from the stretched
                    // bounds. The panel is then arranged again, because the wider sections can
                    // change its extent.
                    if (sectionWidth < 0)
                    {
                        sectionWidth = bounds.Width;
                    }
                    child.n(sectionWidth);
                    child.Render(graphics);
                }
            }
        }
        this.ArrangeChildren(graphics, false);
		if (panel.Rtl)
		{
			// Mirrors X as rtlWidth - du() - cw(). For example, an rtlWidth of 300, a du() of 20
			// and a cw() of 80 give 200. The 2 added back matches the 2 taken off when v().dk() is
			// true.
			int rtlWidth = bounds.Width + (panelElement.v().dk() ? 2 : 0);
			foreach (IInputElement element in children)
			{
				if (designMode || element.cc().Visibility != Visibility.Collapsed)
				{
					element.j(rtlWidth - element.du() - element.cw());
				}
			}
		}
		foreach (Cell child in this.Children())
		{
			child.Render(graphics);
		}
	}

	/// <summary>
	/// Unlike the base version, children whose Visibility is Hidden count toward the extent even
	/// when dk() is false, so hidden items keep their space.
	/// </summary>
	protected override void ArrangeChildren(Graphics graphics, bool deep)
	{
		if (c5())
		{
			Size size = Size.Empty;
			bool hasItems = false;
			foreach (IInputElement element in this.Children())
			{
				if (element.dk() || element.cc().Visibility == Visibility.Hidden)
				{
					Rectangle rect = element.dn();
					size.Width = System.Math.Max(size.Width, rect.Right);
					size.Height = System.Math.Max(size.Height, rect.Bottom);
					hasItems = true;
				}
			}
			if (hasItems)
			{
				Rectangle bounds = c6();
				size.Width -= bounds.X;
				size.Height -= bounds.Y;
			}
			this.ArrangeWithin(graphics, deep, size);
		}
	}

	/// <summary>
	/// Finds each run of items joined by BreakType.None, treating an item before a section as a row
	/// break. It then centres every item in the run between the run's top and bottom. For example,
	/// a top of 10, a bottom of 40 and an item height of 20 give 10 + (30 - 20) / 2 = 15.
	/// </summary>
	private void AlignRowsVertically()
	{
		bool designMode = panelElement.GetInputPanel().InDesignMode;
		ElementCollection children = this.Children();
		for (int first = 0; first < children.Count - 1; first++)
		{
			IInputElement element = (IInputElement)children.a(first);
			if (designMode || element.cc().Visibility != Visibility.Collapsed)
			{
				BreakType breakType = element.bx();
				if (breakType != BreakType.Row && IsFollowedBySection(children, first, designMode))
				{
					breakType = BreakType.Row;
				}
				if (breakType == BreakType.None)
				{
					int last = first + 1;
					// The run ends at the first item whose break is not None, or at the last
					// child, and includes that item. Setting first = last lets the outer loop
					// resume just after the run.
					for (; last < children.Count - 1; last++)
					{
						element = (IInputElement)children.a(last);
						if (designMode || element.cc().Visibility != Visibility.Collapsed)
						{
							breakType = element.bx();
							if (breakType != BreakType.Row && IsFollowedBySection(children, last, designMode))
							{
								breakType = BreakType.Row;
							}
							if (breakType != BreakType.None)
							{
								break;
							}
						}
					}
					int top = children.a(first).dx();
					int bottom = top + children.a(first).dw();
					for (int index = first + 1; index <= last; index++)
					{
						element = (IInputElement)children.a(index);
						if (designMode || element.cc().Visibility != Visibility.Collapsed)
						{
							top = System.Math.Min(top, element.dx());
							bottom = System.Math.Max(bottom, element.dx() + element.dw());
						}
					}
					for (int index = first; index <= last; index++)
					{
						element = (IInputElement)children.a(index);
						if (designMode || element.cc().Visibility != Visibility.Collapsed)
						{
							element.l(top + (bottom - top - element.dw()) / 2);
						}
					}
					first = last;
				}
			}
		}
	}

	/// <summary>
	/// Looks only at the next item that is not collapsed (or the next one of any kind in design
	/// mode). Returns true only if that item is a section, and false when no such item exists.
	/// </summary>
	private static bool IsFollowedBySection(ElementCollection children, int index, bool designMode)
	{
		for (int next = index + 1;
			next < children.Count;
			next++)
		{
			IInputElement element = (IInputElement)children.a(next);
			if (designMode || element.cc().Visibility != Visibility.Collapsed)
			{
				return element is SectionElement;
			}
		}
		return false;
	}
}
