/*
 * Holds a collection of child cells and renders them in three steps. PaintChildren renders each
 * child whose dk() is true. ArrangeChildren measures how far those children reach and sizes this
 * element to fit. PaintOverlay is an empty hook that subclasses can use to draw on top. Subclasses
 * may override these steps and can call ArrangeWithin with their own measured extent.
 * AlignRowItems and AlignColumnItems shift a run of children along one axis inside given bounds
 * for the Far, Center and Justify modes.
 */
#nullable disable
namespace C1.Framework;
#nullable restore

using System;
using System.Drawing;

internal class ContainerElement : Cell
{
	/// <summary>
	/// The collection's owner is this element: the constructor passes this, and the Children setter
	/// rejects any collection whose c() is another element.
	/// </summary>
	protected ElementCollection elementList;

	public ContainerElement(HtmlStyle style)
	{
		this.b(style);
		this.a2(false);
		elementList = new ElementCollection(this);
	}

	public ContainerElement():this(null)
	{
	}

	public override ElementCollection Children()
	{
		return elementList;
	}

	/// <summary>
	/// Assigning the current collection does nothing. A null collection, or one owned by another
	/// element, throws ArgumentException. Only a successful swap calls dp().
	/// </summary>
	public override void Children(ElementCollection value)
	{
		if (value != this.Children())
		{
			if (value == null)
			{
				throw new System.ArgumentException("ElementList cannot be null.");
			}
			if (value.c() != this)
			{
				throw new System.ArgumentException("ElementList has invalid owner Element.");
			}
			elementList = value;
			dp();
		}
	}

	public override void Render(Graphics graphics)
	{
		if (@do())
		{
			this.PaintChildren(graphics);
			this.ArrangeChildren(graphics, true);
			PaintOverlay(graphics);
			this.ay(false);
		}
	}

	/// <summary>
	/// Copies the parent's c6() width into mw when dh() is true, and its height when dv() is true.
	/// Each is written only if it differs, and nothing happens without a parent.
	/// </summary>
	protected void SyncSizeToParent()
	{
		if (c5() && cx() != null)
		{
			Rectangle parentBounds = cx().c6();
			if (dh() && mw.Width != parentBounds.Width)
			{
				mw.Width = parentBounds.Width;
			}
			if (dv() && mw.Height != parentBounds.Height)
			{
				mw.Height = parentBounds.Height;
			}
		}
	}

	protected virtual void PaintChildren(Graphics graphics)
	{
		foreach (Cell child in this.Children())
		{
			if (child.dk())
			{
				child.Render(graphics);
			}
		}
	}

	/// <summary>
	/// The extent is the largest Right and Bottom among children whose dk() is true, made relative
	/// to this element's own c6() origin. For example, a bounds X of 10 and a child Right of 110
	/// give a width of 100. If no child qualifies, the size stays 0 by 0 and no offset is applied.
	/// </summary>
	protected virtual void ArrangeChildren(Graphics graphics, bool deep)
	{
		if (c5())
		{
			Size size = Size.Empty;
			if (this.Children() != null)
			{
				bool hasItems = false;
				foreach (Cell child in this.Children())
				{
					if (child.dk())
					{
						Rectangle rect = child.dn();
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
			}
			this.ArrangeWithin(graphics, deep, size);
		}
	}

	/// <summary>
	/// Builds a rectangle at the origin from the size and passes it through da().a(). Children are
	/// rendered again only when deep is true and a(width, height, deep) returns true.
	/// </summary>
	protected void ArrangeWithin(Graphics graphics, bool deep, Size size)
	{
		if (c5())
		{
			Rectangle rect = new Rectangle(Point.Empty, size);
			rect = da().a(rect);
			if (this.a(rect.Width, rect.Height, deep))
			{
				if (deep)
				{
					foreach (Cell child in this.Children())
					{
						if (child.dk() && child.@do())
						{
							child.Render(graphics);
						}
					}
				}
			}
		}
	}

	protected virtual void PaintOverlay(Graphics graphics)
	{
	}

	protected void AlignRowItems(Rectangle bounds, ArrangeMode mode, int start, int count)
	{
		if (this.Children().Count > 0)
		{
			// Skips leading children whose dk() is false. The count > 0 guard stops the loop once
			// the run is used up.
			for (; count > 0 && !this.Children().a(start).dk(); start++, count--)
			{
			}
			if (count > 0)
			{
				// This loop needs no count guard, because the child at start now has dk() true and
				// stops it at a count of 1 at the latest.
				for (; !this.Children().a(start + count - 1).dk(); count--)
				{
				}
				int visibleCount = 1;
				for (int index = 1; index < count; index++)
				{
					if (this.Children().a(start + index).dk())
					{
						visibleCount++;
					}
				}
				Cell firstItem = this.Children().a(start);
				Cell lastItem = this.Children().a(start + count - 1);
				// The space used is measured only from the union of the first and last remaining
				// items, so any gaps between them count as used.
				Rectangle used = Rectangle.Union(firstItem.dn(), lastItem.dn());
				int ordinal = 0;
				// Extra space is never negative. For example, a bounds width of 200 and a used
				// width of 150 give 50: Far shifts every item by 50 and Center shifts by 25.
				int extra = System.Math.Max(0, bounds.Width - used.Width);
				// When db() is true, each horizontal shift is negated, so the items move toward
				// the opposite side.
				if (!db())
				{
					switch (mode)
					{
					case ArrangeMode.Far:
						this.Children().a(extra, 0, start, count);
						break;
					case ArrangeMode.Center:
						this.Children().a(extra / 2, 0, start, count);
						break;
					case ArrangeMode.Justify:
						for (int index = 1; index < count; index++)
						{
							Cell item = this.Children().a(start + index);
							if (item.dk())
							{
								// The i-th visible item moves by extra*i/(visibleCount-1). count>1 means two
								// distinct visible ends, so the divisor is at least 1. For
								// example, extra 30 with 4 visible items gives 0, 10, 20, 30.
								item.c(extra * ++ordinal / (visibleCount - 1), 0);
							}
						}
						break;
					}
				}
				else
				{
					switch (mode)
					{
					case ArrangeMode.Far:
						this.Children().a(-extra, 0, start, count);
						break;
					case ArrangeMode.Center:
						this.Children().a(-(extra / 2), 0, start, count);
						break;
					case ArrangeMode.Justify:
						for (int index = 1; index < count; index++)
						{
							Cell item = this.Children().a(start + index);
							if (item.dk())
							{
								item.c(-(extra * ++ordinal / (visibleCount - 1)), 0);
							}
						}
						break;
					}
				}
			}
		}
	}

	/// <summary>
	/// Works like AlignRowItems but on heights and vertical offsets. It has no db() check, so the
	/// direction is never mirrored.
	/// </summary>
	protected void AlignColumnItems(Rectangle bounds, ArrangeMode mode, int start, int count)
	{
		if (this.Children().Count > 0)
		{
			for (; count > 0 && !this.Children().a(start).dk(); start++, count--)
			{
			}
			if (count > 0)
			{
				for (; !this.Children().a(start + count - 1).dk(); count--)
				{
				}
				int visibleCount = 1;
				for (int index = 1; index < count; index++)
				{
					if (this.Children().a(start + index).dk())
					{
						visibleCount++;
					}
				}
				Cell firstItem = this.Children().a(start);
				Cell lastItem = this.Children().a(start + count - 1);
				Rectangle used = Rectangle.Union(firstItem.dn(), lastItem.dn());
				int extra = System.Math.Max(0, bounds.Height - used.Height);
				int ordinal = 0;
				switch (mode)
				{
				case ArrangeMode.Far:
					this.Children().a(0, extra, start, count);
					break;
				case ArrangeMode.Center:
					this.Children().a(0, extra / 2, start, count);
					break;
				case ArrangeMode.Justify:
					for (int index = 1; index < count; index++)
					{
						Cell item = this.Children().a(start + index);
						if (item.dk())
						{
							item.c(0, extra * ++ordinal / (visibleCount - 1));
						}
					}
					break;
				}
			}
		}
	}
}
