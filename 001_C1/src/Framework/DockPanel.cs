/*
 * Lays out child cells along the edges of a container, in the manner of Windows Forms docking.
 * Each child's DockStyle is kept in a side table, and a child with no entry counts as Fill.
 * Rendering first sums the children's sizes from last to first to find the room the panel needs
 * and passes that to ArrangeWithin. It then walks the children from first to last, cutting a strip
 * off the remaining rectangle for each edge-docked child, and finally gives every Fill child
 * whatever rectangle is left.
 */
namespace C1.Framework
{
    using C1.Win.C1InputPanel;
    using System;
    using System.Collections;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    internal class DockPanel : ContainerElement
    {
        /// <summary>
        /// Holds only non-Fill styles, keyed by child cell. SetDock removes the entry when a child
        /// is set back to Fill, so a missing key and Fill mean the same thing.
        /// </summary>
        protected Hashtable dockStyles;

        public DockPanel(HtmlStyle style) : base(style)
        {
            this.dockStyles = new Hashtable();
        }

        public DockPanel() : this(null)
        {
        }

        public override Cell Clone()
        {
            DockPanel panel = (DockPanel) base.Clone();
            // The clone gets a fresh table keyed by its own children. Settings are copied by
            // index, which assumes the clone lists its children in the same order as this panel.
            panel.dockStyles = new Hashtable();
            for (int i = 0; i < this.Children().Count; i++)
            {
                DockStyle style = this.GetDock(this.Children().a(i));
                panel.SetDock(panel.Children().a(i), style);
            }
            return panel;
        }

        public void AddElement(Cell element, DockStyle dock)
        {
            // Adding first matters, because SetDock compares element.cx() with this panel and
            // throws ArgumentException if they differ.
            this.Children().Add(element);
            this.SetDock(element, dock);
        }

        public override void Render(Graphics g)
        {
            if (base.@do())
            {
                this.SyncSizeToParent();
                this.PaintChildren(g);
                this.ay(false);
            }
        }

        protected override void PaintChildren(Graphics g)
        {
            Size size = Size.Empty;
            // Measure pass from the last child to the first, over children for which dk() holds.
            // Top and Bottom add their height and Left and Right add their width, while the other
            // axis keeps the maximum. Example: children Top 100x20, Left 30x50 and Fill 60x40 give
            // 60x40 after Fill, then 90x50 after Left, then 100x70 after Top.
            for (int i = this.Children().Count - 1; i >= 0; i--)
            {
                Cell element = this.Children().a(i);
                if (element.dk())
                {
                    if (element.c5())
                    {
                        element.dp();
                    }
                    if (element.@do())
                    {
                        element.Render(g);
                    }
                    switch (this.GetDock(element))
                    {
                        case DockStyle.Fill:
                            {
                                size.Width = Math.Max(size.Width, element.cw());
                                size.Height = Math.Max(size.Height, element.dw());
                                continue;
                            }
                        case DockStyle.Top:
                        case DockStyle.Bottom:
                            {
                                size.Height += element.dw();
                                size.Width = Math.Max(size.Width, element.cw());
                                continue;
                            }
                        case DockStyle.Left:
                        case DockStyle.Right:
                            {
                                size.Width += element.cw();
                                size.Height = Math.Max(size.Height, element.dw());
                                continue;
                            }
                    }
                }
            }
            // c6() is read only after ArrangeWithin has been given the summed size.
            this.ArrangeWithin(g, false, size);
            Rectangle bounds = this.c6();
            foreach (Cell element in this.Children())
            {
                if (element.dk())
                {
                    // Each edge child's strip is clamped to what is left, so it never gets more
                    // than the remaining bounds. Example: bounds (0,0,100,70) and a Top child 20
                    // high give rect (0,0,100,20) and leave (0,20,100,50); a Left child 30 wide
                    // then gets (0,20,30,50) and leaves (30,20,70,50).
                    Rectangle rect = bounds;
                    int height = Math.Min(element.dw(), bounds.Height);
                    int width = Math.Min(element.cw(), bounds.Width);
                    DockStyle rightToLeft = this.GetDock(element);
                    // When db() holds, Left and Right trade places; Top, Bottom and Fill are
                    // unchanged.
                    if (this.db())
                    {
                        if (rightToLeft == DockStyle.Left)
                        {
                            rightToLeft = DockStyle.Right;
                        }
                        else if (rightToLeft == DockStyle.Right)
                        {
                            rightToLeft = DockStyle.Left;
                        }
                    }
                    switch (rightToLeft)
                    {
                        case DockStyle.Fill:
                            // Fill children are skipped here and placed only after every edge
                            // child has taken its strip.
                            continue;

                        case DockStyle.Top:
                            rect.Height = height;
                            bounds.Y += height;
                            bounds.Height -= height;
                            break;

                        case DockStyle.Bottom:
                            rect.Y = bounds.Bottom - height;
                            rect.Height = height;
                            bounds.Height -= height;
                            break;

                        case DockStyle.Left:
                            rect.Width = width;
                            bounds.X += width;
                            bounds.Width -= width;
                            break;

                        case DockStyle.Right:
                            rect.X = bounds.Right - width;
                            rect.Width = width;
                            bounds.Width -= width;
                            break;
                    }
                    element.d(g, rect);
                }
            }
            // Every Fill child receives the same final rectangle, so two Fill children overlap.
            foreach (Cell element in this.Children())
            {
                if (element.dk() && (this.GetDock(element) == DockStyle.Fill))
                {
                    element.d(g, bounds);
                }
            }
        }

        public DockStyle GetDock(Cell element)
        {
            // A stored value unboxes through the nullable cast; a child with no entry, including
            // one that was never added, reports Fill.
            return ((this.dockStyles[element] as DockStyle?) ?? DockStyle.Fill);
        }

        public void SetDock(Cell element, DockStyle dock)
        {
            if (!object.ReferenceEquals(element.cx(), this))
            {
                throw new ArgumentException("Element is not a child of this DockPanel.");
            }
            if (dock == DockStyle.Fill)
            {
                if (this.dockStyles.ContainsKey(element))
                {
                    this.dockStyles.Remove(element);
                }
            }
            else
            {
                this.dockStyles[element] = dock;
            }
            // dp() runs after every call that passes the check above, even when the style did not
            // change.
            this.dp();
        }
    }
}
