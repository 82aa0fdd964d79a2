/*
 * Draws a label that, when its element calls for it, is shortened one character at a time with a
 * trailing ellipsis until its measured size fits every cell from the label up to the element. Each
 * level's check also counts the space taken by siblings on the same row or column. When the text
 * is shortened, the full text becomes the element's tooltip; otherwise the tooltip is cleared.
 */
namespace C1.Win.C1InputPanel
{
    using C1.Framework;
    using System.Drawing;
    using System.Text;

    internal class ElidedTextElement : LabelCell
    {
        private InputElement element;

        internal ElidedTextElement(InputElement element)
        {
            this.element = element;
        }

        public override void DrawText(Graphics g, System.Drawing.Rectangle bounds)
        {
            string labelText = this.c();
            HtmlStyle presenter = base.da();
            bool autoEllipsis = false;
            // Shortening happens only when element.b0() holds and cb() does not. The loop stops
            // when every level fits or when the text is down to one character.
            if (this.element.b0() && !this.element.cb())
            {
                StringBuilder builder = new StringBuilder(labelText);
                int num = labelText.Length;
                bool flag = false;
                while ((num > 1) && !flag)
                {
                    System.Drawing.Rectangle size = System.Drawing.Rectangle.Empty;
                    size.Size = presenter.a(this, g, labelText, -1);
                    size = presenter.a(size);
                    flag = true;
                    Cell dx = this;
                    while (!object.ReferenceEquals(dx, this.element))
                    {
                        if ((size.Width > dx.cw()) || (size.Height > dx.dw()))
                        {
                            // The tooltip is set from the first, still full, text, and only once
                            // per draw.
                            if (!autoEllipsis)
                            {
                                this.element.h(InputUtil.StringToToolTip(labelText));
                                autoEllipsis = true;
                            }
                            num--;
                            bool flag3 = true;
                            // After one character is dropped, the run of '&' just before the new
                            // ellipsis position is counted, and an odd run drops one more
                            // character so that no lone '&' comes before the ellipsis. Example:
                            // "AB&CD" becomes "AB…", while "A&&CD" becomes "A&&…".
                            for (int i = num - 2; ((i >= 0) && (builder[i] == '&')); i--)
                            {
                                flag3 = !flag3;
                            }
                            if (!flag3)
                            {
                                num--;
                            }
                            builder.Length = num;
                            builder[num - 1] = '…';
                            labelText = builder.ToString();
                            flag = false;
                            break;
                        }
                        // Before moving up, the size grows by the siblings sharing the row or
                        // column and is then passed through the parent's da().a before it is
                        // compared with the parent's cw() and dw().
                        AddSiblingExtent(dx, ref size);
                        dx = dx.cx();
                        size = dx.da().a(size);
                    }
                }
            }
            if (!autoEllipsis)
            {
                this.element.h(string.Empty);
            }
            presenter.a(g, this, labelText, bounds);
        }

        /// <summary>
        /// Only siblings for which dk() holds count. A sibling whose dn() rectangle overlaps the
        /// cell's vertical span adds its width plus the parent's j() width; one that overlaps the
        /// horizontal span adds its height plus the j() height. Example: a sibling 40 wide on the
        /// same row, with a j() width of 4, adds 44 to the width.
        /// </summary>
        private static void AddSiblingExtent(Cell cell, ref System.Drawing.Rectangle extent)
        {
            Cell parent = cell.cx();
            if (parent.Children.Count > 1)
            {
                System.Drawing.Rectangle element = cell.dn();
                Size size = parent.da().j();
                foreach (Cell el in parent.Children)
                {
                    System.Drawing.Rectangle rectangle;
                    if (!object.ReferenceEquals(el, cell) && el.dk())
                    {
                        rectangle = el.dn();
                        if ((rectangle.Width > 0) && ((rectangle.Bottom > element.Top) && (rectangle.Top < element.Bottom)))
                        {
                            extent.Width += rectangle.Width + size.Width;
                        }
                        if ((rectangle.Height > 0) && ((rectangle.Right > element.Left) && (rectangle.Left < element.Right)))
                        {
                            extent.Height += rectangle.Height + size.Height;
                        }
                    }
                }
            }
        }
    }
}
