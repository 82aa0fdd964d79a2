/*
 * Lays out a scrollable viewport made of three children: a content element, a vertical scroll bar
 * and a horizontal scroll bar, kept at indices 0, 1 and 2. Render measures the content and decides
 * which bars to show. It then shrinks the client area to make room for them, places all three
 * children and sets each bar's maximum to the amount of overflow. Two event handlers keep the
 * content position and the bar values mirrored with opposite sign, so moving either one moves the
 * other.
 */
namespace C1.Framework
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;

	internal class ScrollContainer : ContainerElement
	{
		/// <summary>
		/// When true, a permitted bar is shown even if the content fits; it stays disabled unless
		/// the content really overflows.
		/// </summary>
		private bool m_alwaysShowScrollBars;
		private ScrollBars m_scrollBars = ScrollBars.Both;
		private int m_scrollOffset = -1;

		public ScrollContainer(HtmlStyle style)
			: base(style)
		{
			// The getters below look children up by index, so these three must stay first and in
			// this order.
			this.Children().Add(new ScrollTargetElement());
			this.Children().Add(new ScrollBarElement(false));
			this.Children().Add(new ScrollBarElement(true));
			// These subscriptions are bound to this instance; Clone rebinds them for the copy.
			this.GetContentElement().PositionChanged += new EventHandler(this.OnContentPositionChanged);
			this.GetVerticalScrollBar().ValueChanged += new EventHandler(this.OnScrollBarValueChanged);
			this.GetHorizontalScrollBar().ValueChanged += new EventHandler(this.OnScrollBarValueChanged);
		}

		public ScrollContainer()
			: this(null)
		{
		}

		public ScrollBars GetScrollBars()
		{
			return this.m_scrollBars;
		}

		public void SetScrollBars(ScrollBars value)
		{
			if (this.m_scrollBars != value)
			{
				this.m_scrollBars = value;
				this.InvalidateLayout();
				this.Invalidate();
			}
		}

		public bool GetAlwaysShowScrollBars()
		{
			return this.m_alwaysShowScrollBars;
		}

		public void SetAlwaysShowScrollBars(bool value)
		{
			if (this.m_alwaysShowScrollBars != value)
			{
				this.m_alwaysShowScrollBars = value;
				this.InvalidateLayout();
				this.Invalidate();
			}
		}

		/// <summary>
		/// Read only by Render, which passes it to both bars through SetStartOffset.
		/// </summary>
		public int GetScrollOffset()
		{
			return this.m_scrollOffset;
		}

		/// <summary>
		/// Only marks the layout dirty, with no repaint request; the new offset reaches the bars
		/// the next time Render runs.
		/// </summary>
		public void SetScrollOffset(int value)
		{
			if (this.m_scrollOffset != value)
			{
				this.m_scrollOffset = value;
				this.InvalidateLayout();
			}
		}

		/// <summary>
		/// The cast yields null if index 0 holds some other cell type.
		/// </summary>
		public ScrollTargetElement GetContentElement()
		{
			return this.Children()[0] as ScrollTargetElement;
		}

		public Cell GetContentVisual()
		{
			return this.GetContentElement().GetContent();
		}

		public void SetContentVisual(Cell value)
		{
			this.GetContentElement().SetContent(value);
		}

		public ScrollBarElement GetVerticalScrollBar()
		{
			return this.Children()[1] as ScrollBarElement;
		}

		public ScrollBarElement GetHorizontalScrollBar()
		{
			return this.Children()[2] as ScrollBarElement;
		}

		/// <summary>
		/// Does nothing when hidden. Otherwise lays out the bars and the content from the current
		/// content size, then renders every child. The work is redone on each call, so changing
		/// content size, scroll bar mode or AlwaysShowScrollBars takes effect on the next paint.
		/// </summary>
		public override void Render(Graphics g)
		{
			if (this.IsVisible())
			{
				ScrollTargetElement content = this.GetContentElement();
				ScrollBarElement hscroll = this.GetHorizontalScrollBar();
				ScrollBarElement vscroll = this.GetVerticalScrollBar();

				int offset = this.GetScrollOffset();
				vscroll.SetStartOffset(offset);
				hscroll.SetStartOffset(offset);

				bool rightToLeft = this.IsRightToLeft();
				this.SetDefaultSize(200, 200);
				// The content is rendered once before its size is read, and again with all the
				// children after its bounds are set below.
				content.Render(g);

				// With no content visual the size stays 0x0, so no bar overflows and both maxima
				// come out as 0.
				Size contentSize = Size.Empty;
				if (this.GetContentVisual() != null)
				{
					contentSize = this.GetContentVisual().GetContentSize();
					// In auto-size mode the container takes the content size grown by the layout
					// style's Expand.
					if (this.IsAutoSize())
					{
						Rectangle bounds = new Rectangle(Point.Empty, contentSize);
						bounds = this.GetLayoutStyle().Expand(bounds);
						this.SetSize(bounds.Width, bounds.Height, false);
					}
				}

				// Bar thickness is the system metric scaled and rounded to the nearest pixel: 17 *
				// 1.5 + 0.5 = 26 becomes 26 px.
				vscroll.SetBarWidth((int)(SystemInformation.VerticalScrollBarWidth * vscroll.ScaleFactor + 0.5f));
				hscroll.SetBarHeight((int)(SystemInformation.HorizontalScrollBarHeight * hscroll.ScaleFactor + 0.5f));

				Rectangle client = this.GetClientBounds();

				bool showVertical = false;
				// Example: a 100x100 client area, content of 80x150 and 17 px bars. The vertical
				// bar shows because 150 > 100, and the client width drops to 83. The horizontal
				// bar stays hidden because 80 <= 83. The vertical maximum is 150 - 100 = 50.
				if (this.m_scrollBars == ScrollBars.Both || this.m_scrollBars == ScrollBars.Vertical)
					showVertical = contentSize.Height > client.Height || this.m_alwaysShowScrollBars;

				if (showVertical)
				{
					// In right-to-left mode the vertical bar sits on the left, so the client area
					// starts after it.
					if (rightToLeft)
						client.X += vscroll.Width;

					client.Width -= vscroll.Width;
				}

				vscroll.SetVisible(showVertical);
				// Enabled only on real overflow; a bar shown only because of AlwaysShowScrollBars
				// stays disabled.
				vscroll.SetEnabled(contentSize.Height > client.Height);

				bool showHorizontal = false;
				if (this.m_scrollBars == ScrollBars.Both || this.m_scrollBars == ScrollBars.Horizontal)
					showHorizontal = contentSize.Width > client.Width || this.m_alwaysShowScrollBars;

				if (showHorizontal)
				{
					client.Height -= hscroll.Height;

					// The horizontal bar can itself cause vertical overflow. Example: a 100x100
					// client area, content of 120x90 and 17 px bars. At first 90 <= 100 hides the
					// vertical bar. The horizontal bar then cuts the height to 83, and 90 > 83
					// adds the vertical bar, making the width 83. The maxima become 7 and 37. This
					// happens only in Both mode.
					if (!showVertical && contentSize.Height > client.Height && this.m_scrollBars == ScrollBars.Both)
					{
						if (rightToLeft)
							client.X += vscroll.Width;

						client.Width -= vscroll.Width;
						vscroll.SetVisible(true);
						vscroll.SetEnabled(true);
					}
				}

				hscroll.SetVisible(showHorizontal);
				hscroll.SetEnabled(contentSize.Width > client.Width);

				content.SetLocation(client.Location);
				content.SetSize(client.Size);

				// Bar length and position follow the final client rectangle, so the bars run along
				// the content edges and stop short of the corner they share.
				vscroll.SetHeight(client.Height);
				if (!rightToLeft)
					vscroll.SetLocation(new Point(client.Right, client.Y));
				else
					vscroll.SetLocation(new Point(client.X - vscroll.Width, client.Y));

				hscroll.SetWidth(client.Width);
				hscroll.SetLocation(new Point(client.X, client.Bottom));

				// Clamped at zero so content smaller than the viewport gives an empty scroll range
				// instead of a negative one.
				vscroll.SetMaximum(Math.Max(0, contentSize.Height - client.Height));
				hscroll.SetMaximum(Math.Max(0, contentSize.Width - client.Width));

				foreach (Cell child in this.Children())
				{
					child.Render(g);
				}

				this.SetNeedsLayout(false);
			}
		}

		/// <summary>
		/// Copied children may still carry handlers bound to this instance. Those are removed and
		/// the clone's own handlers attached, so scrolling a clone moves only the clone's content.
		/// </summary>
		public override Cell Clone()
		{
			ScrollContainer clone = (ScrollContainer)base.Clone();
			clone.GetContentElement().PositionChanged -= new EventHandler(this.OnContentPositionChanged);
			clone.GetVerticalScrollBar().ValueChanged -= new EventHandler(this.OnScrollBarValueChanged);
			clone.GetHorizontalScrollBar().ValueChanged -= new EventHandler(this.OnScrollBarValueChanged);
			clone.GetContentElement().PositionChanged += new EventHandler(clone.OnContentPositionChanged);
			clone.GetVerticalScrollBar().ValueChanged += new EventHandler(clone.OnScrollBarValueChanged);
			clone.GetHorizontalScrollBar().ValueChanged += new EventHandler(clone.OnScrollBarValueChanged);
			return clone;
		}

		private void OnContentPositionChanged(object sender, EventArgs e)
		{
			// Content position and bar values are opposites: content at Y = -30 sets the vertical
			// value to 30.
			Point position = this.GetContentElement().GetPosition();
			this.GetHorizontalScrollBar().SetValue(-position.X);
			this.GetVerticalScrollBar().SetValue(-position.Y);
		}

		private void OnScrollBarValueChanged(object sender, EventArgs e)
		{
			// The reverse mapping: a horizontal value of 40 and a vertical value of 25 place the
			// content at (-40, -25).
			this.GetContentElement().SetPosition(new Point(-this.GetHorizontalScrollBar().GetValue(), -this.GetVerticalScrollBar().GetValue()));
		}
	}
}
