/*
 * Supplies design-time type descriptors for sited components and builds the scrollable drop-down
 * panel of a combo box element. SiteTypeDescriptionProvider wraps the normal descriptor in
 * SiteTypeDescriptor, which swaps designer attributes whose designer type the site cannot resolve
 * for a ControlDesigner attribute. StyleableElement keeps an owner element and passes layout
 * resets and styling down to the children that its subclass returns from GetChildren.
 * DropDownPanelElement places a scroll container, which hosts a content panel, next to a resize
 * grip. It styles them from either a custom StyleSetBuilder or a theme style set, paints the
 * scroll-bar parts in ApplyPart, and after painting adjusts scroll position and thumb images in
 * Render.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using C1.Framework;

namespace C1.Win.C1InputPanel
{
	internal sealed class SiteTypeDescriptionProvider : TypeDescriptionProvider
	{
		internal SiteTypeDescriptionProvider(System.ComponentModel.TypeDescriptionProvider parent) : base(parent)
        {
        }

        public override System.ComponentModel.ICustomTypeDescriptor GetTypeDescriptor(Type objectType, object instance)
		{
			IComponent site = instance as IComponent;
			// Only instances of types from the C1InputPanel assembly that are components with a
			// non-null Site get the wrapping descriptor; everything else gets the parent
			// descriptor unchanged.
			if((objectType.Assembly == typeof(C1InputPanel).Assembly) && (site != null) && (site.Site != null))
			{
				return new SiteTypeDescriptor(base.GetTypeDescriptor(objectType, instance), site);
			}
			return base.GetTypeDescriptor(objectType, instance);
		}
	}

	internal sealed class SiteTypeDescriptor : CustomTypeDescriptor
	{
		/// <summary>
		/// Taken from the component's Site; it stays null for a null component, and then
		/// GetAttributes copies every attribute through unchanged.
		/// </summary>
		private IServiceProvider provider;

		internal SiteTypeDescriptor(ICustomTypeDescriptor parent, IComponent component)
			: base(parent)
		{
			if(component != null)
			{
				provider = component.Site;
			}
		}

		public override AttributeCollection GetAttributes()
		{
			AttributeCollection attributes = base.GetAttributes();
			System.Collections.Generic.List<Attribute> list = new System.Collections.Generic.List<Attribute>();
			foreach(Attribute attribute in attributes)
			{
				System.ComponentModel.DesignerAttribute item = attribute as System.ComponentModel.DesignerAttribute;
				// Only designer attributes whose base type name starts with the IDesigner name are
				// checked; other attributes fall through to the plain copy below.
				if((item != null) && item.DesignerBaseTypeName.StartsWith("System.ComponentModel.Design.IDesigner", StringComparison.Ordinal))
				{
					System.ComponentModel.Design.ITypeResolutionService service = null;
					if(provider != null)
					{
						service = (System.ComponentModel.Design.ITypeResolutionService)provider.GetService(typeof(System.ComponentModel.Design.ITypeResolutionService));
					}
					// A replacement happens only when a type resolution service exists and cannot
					// resolve the designer type name; without a service the original attribute is
					// kept.
					if((service != null) && (service.GetType(item.DesignerTypeName) == null))
					{
						System.ComponentModel.DesignerAttribute attribute2 = new System.ComponentModel.DesignerAttribute("System.Windows.Forms.Design.ControlDesigner, System.Design");
						list.Add(attribute2);
						// Skips the add below, so the unresolvable attribute is dropped and only
						// its ControlDesigner replacement is kept.
						continue;
					}
				}
				list.Add(attribute);
			}
			return new AttributeCollection(list.ToArray());
		}
	}

	/// <summary>
	/// Subclasses supply GetChildren; the default ResetLayout, ApplyStyle and ApplyStyleSet cast
	/// each child to IInputElement, so every child returned there must implement it.
	/// </summary>
	internal abstract class StyleableElement : DropDownPanel
	{
		private InputElementBase owner;
		internal abstract ElementCollection GetChildren();

		internal StyleableElement(InputElementBase owner)
		{
			this.owner = owner;
		}

		internal virtual void ResetLayout()
		{
			ElementCollection children = GetChildren();
			for(int i = 0; i < children.Count; i++)
			{
				((IInputElement)children.GetItem(i)).ResetLayout();
			}
		}

		internal InputElementBase GetOwner()
		{
			return owner;
		}

		internal InputStyle GetStyle()
		{
			return owner.GetInputStyle();
		}

		internal bool IsOwnerReady()
		{
			return owner.IsReady();
		}

		internal void ApplyPanelStyle()
		{
			// The owner must have a panel host whose InputPanel is non-null, because it is
			// dereferenced without a check. CustomStyle selects the StyleSetBuilder path;
			// otherwise the theme style set is applied.
			C1InputPanel inputPanel = owner.GetPanelHost().InputPanel;
			if(inputPanel.CustomStyle)
			{
				ApplyStyle(inputPanel.XStyleSet);
			}
			else
			{
				ApplyStyleSet(inputPanel.ThemeStyleSet);
			}
		}

		internal virtual void ApplyStyle(StyleSetBuilder styleSet)
		{
			ElementCollection children = GetChildren();
			for(int i = 0; i < children.Count; i++)
			{
				((IInputElement)children.GetItem(i)).ApplyStyle(styleSet);
			}
		}

		internal virtual void ApplyStyleSet(InputPanelTheme.ThemeStyleSet2 styleSet)
		{
			ElementCollection children = GetChildren();
			for(int i = 0; i < children.Count; i++)
			{
				((IInputElement)children.GetItem(i)).ApplyStyleSet(styleSet);
			}
		}
	}

	/// <summary>
	/// Combo box drop-down made of a scroll container around a content panel, plus a resize grip
	/// whose position depends on topLayout.
	/// </summary>
	internal class DropDownPanelElement : StyleableElement
	{
		private ImageElement upArrow;
		private ImageElement downArrow;
		private ScrollContainer scrollContainer;
		private DropDownPanel contentPanel;
		private PanelResizeGrip grip;
		private DragHandlerBase gripHandle;
		private System.Drawing.Image image;
		private int offset;
		/// <summary>
		/// A one-shot request consumed by the next Render, which then scrolls the selected option
		/// into view.
		/// </summary>
		private bool needsRefresh;
		/// <summary>
		/// When true the grip is placed before the scroll container in Children; when false it is
		/// placed after.
		/// </summary>
		private bool topLayout;

		internal DropDownPanelElement(ComboBoxElement owner)
			: base(owner)
		{
			scrollContainer = new ScrollContainer();
			upArrow = new ImageElement();
			downArrow = new ImageElement();
			contentPanel = new DropDownPanel();
			grip = new PanelResizeGrip(this);
			gripHandle = new DragHandlerBase();

			// The scroll container is added before the grip, which matches the default topLayout
			// of false.
			scrollContainer.SetContentVisual(contentPanel);
			Children.Add(scrollContainer);
			Children.Add(grip);
			grip.Children.Add(gripHandle);

			ScrollBarElement scrollBar = scrollContainer.GetVerticalScrollBar();
			// The arrow images sit inside the scroll bar buttons so they can be painted as the
			// "VScrollArrow" part.
			scrollBar.GetUpButton().Children.Add(upArrow);
			scrollBar.GetDownButton().Children.Add(downArrow);
			scrollBar.AddHoverChanged(new EventHandler(OnScrollBarHoverChanged));
		}

		internal override void ResetLayout()
		{
			base.ResetLayout();
			if(image != null)
			{
				// Dropping the cached scaled gripper bitmap makes Render build a new one at the
				// current scale.
				image.Dispose();
				image = null;
			}
		}

		#region Offset
		internal int GetOffset()
		{
			return offset;
		}

		internal void SetOffset(int value)
		{
			offset = value;
		}
		#endregion

		#region TopLayout
		internal bool IsTopLayout()
		{
			return topLayout;
		}

		internal void SetTopLayout(bool value)
		{
			if(topLayout != value)
			{
				// Children are rebuilt only when the flag actually changes, and then the owner's
				// parent is laid out again for the new order.
				Children.Clear();
				topLayout = value;
				if(value)
				{
					Children.Add(grip);
					Children.Add(scrollContainer);
				}
				else
				{
					Children.Add(scrollContainer);
					Children.Add(grip);
				}
				if(GetOwner().HasParentElement())
				{
					GetOwner().GetParentElement().PerformLayout();
				}
			}
		}
		#endregion

		#region NeedsRefresh
		internal bool GetNeedsRefresh()
		{
			return needsRefresh;
		}

		internal void SetNeedsRefresh(bool value)
		{
			needsRefresh = value;
		}
		#endregion

		/// <summary>
		/// Returns the content panel's children rather than this element's own Children. Base-class
		/// styling and layout resets therefore reach the items inside the scrollable content, not
		/// the scroll container or grip.
		/// </summary>
		internal override ElementCollection GetChildren()
		{
			return contentPanel.Children;
		}

		internal ScrollContainer GetScrollPanel()
		{
			return scrollContainer;
		}

		internal ScrollTargetElement GetPanelRoot()
		{
			return scrollContainer.GetContentElement();
		}

		internal DragHandlerBase GetGripPanel()
		{
			return grip;
		}

		protected override bool ApplyPart(PaintArgs e, Cell element)
		{
			// Assumes the paint style source is a StyleSetBuilder, which is the custom-style path.
			InputStyle ic = ((StyleSetBuilder)e.GetStyleSource()).GetInputStyle();
			StyleColorSet csSet = ic.ColorSet;
			// Returns true for each of the five part names it recognises, even when the element is
			// hidden and nothing is set, and false for any other name.
			switch(e.GetPartName())
			{
				case "VScrollArrow":
					{
						if(element.IsVisible())
						{
							// Any visible arrow that is not upArrow gets the down glyph.
							if(!ReferenceEquals(element, upArrow))
							{
								e.SetImage(ic.GlyphSet.GetColored(StyleGlyph.ArrowDown, csSet[StyleColor.ScrollBarArrow], e.GetState()));
							}
							else
							{
								e.SetImage(ic.GlyphSet.GetColored(StyleGlyph.ArrowUp, csSet[StyleColor.ScrollBarArrow], e.GetState()));
							}
						}
						return true;
					}
				case "VScrollBarButton":
					{
						if(element.IsVisible())
						{
							e.SetBorderWidths(new BorderWidths(1));

							StyleColor backBrush;
							// Pressed wins over hover: a button that is pressed while hovered gets
							// the pressed brush and border.
							if(element.IsPressed())
							{
								backBrush = StyleColor.ScrollBarButtonPressedBorder;
								e.SetBackground(ic.BrushSet.GetBrush(StyleBrush.ScrollBarButtonPressed));
							}
							else
							{
								if(element.IsMouseOver())
								{
									backBrush = StyleColor.ScrollBarButtonHotBorder;
									e.SetBackground(ic.BrushSet.GetBrush(StyleBrush.ScrollBarButtonHot));
								}
								else
								{
									backBrush = StyleColor.ScrollBarButtonBorder;
									e.SetBackground(ic.BrushSet.GetBrush(StyleBrush.ScrollBarButton));
								}
							}
							e.SetBorderBrush(csSet.GetBrush(backBrush));
						}
						return true;
					}
				case "VScrollBarThumb":
					{
						if(element.IsVisible())
						{
							e.SetBorderWidths(new BorderWidths(1));

							StyleColor backBrush;
							if(element.IsPressed())
							{
								backBrush = StyleColor.ScrollBarThumbPressedBorder;
								e.SetBackground(ic.BrushSet.GetBrush(StyleBrush.ScrollBarThumbPressed));
							}
							else
							{
								if(element.IsMouseOver())
								{
									backBrush = StyleColor.ScrollBarThumbHotBorder;
									e.SetBackground(ic.BrushSet.GetBrush(StyleBrush.ScrollBarThumbHot));
								}
								else
								{
									backBrush = StyleColor.ScrollBarThumbBorder;
									e.SetBackground(ic.BrushSet.GetBrush(StyleBrush.ScrollBarThumb));
								}
							}
							e.SetBorderBrush(csSet.GetBrush(backBrush));
						}
						return true;
					}
				case "VScrollBarPage":
					{
						// The track is filled only while the thumb is visible, so a list that fits
						// without scrolling shows no track background.
						if(scrollContainer.GetVerticalScrollBar().GetThumb().IsVisible())
						{
							e.SetBackground(ic.BrushSet.GetBrush(StyleBrush.ScrollBarTrack));
						}
						return true;
					}
				case "ComboGripHandle":
					{
						e.SetImage(ic.GlyphSet.GetColored(StyleGlyph.PopupResizeGripper, ic.ColorSet[StyleColor.MenuResizeGripper], e.GetState()));
						return true;
					}
			}
			return false;
		}

		internal override void ApplyStyle(StyleSetBuilder styleSet)
		{
			InputStyle ic = styleSet.GetInputStyle();

			SetHtmlStyle(styleSet.GetDropDownStyle(XDropDownStyles.Panel));
			scrollContainer.SetHtmlStyle(styleSet.GetDropDownStyle(XDropDownStyles.Panel));
			contentPanel.SetHtmlStyle(styleSet.GetDropDownStyle(XDropDownStyles.Panel));

			ScrollBarElement scrollBar = scrollContainer.GetVerticalScrollBar();
			scrollBar.SetFlat(true);
			scrollBar.SetZoom(styleSet.GetFontZoomFactor());
			scrollBar.SetHtmlStyle(styleSet.GetDropDownStyle(XDropDownStyles.VScrollBar));

			upArrow.SetHtmlStyle(styleSet.GetDropDownStyle(XDropDownStyles.VScrollArrow));
			upArrow.SetSize(styleSet.ToPixelSize(ic.GlyphSet.GetSize(StyleGlyph.ArrowUp)));
			downArrow.SetHtmlStyle(styleSet.GetDropDownStyle(XDropDownStyles.VScrollArrow));
			downArrow.SetSize(styleSet.ToPixelSize(ic.GlyphSet.GetSize(StyleGlyph.ArrowDown)));

			scrollBar.GetUpButton().SetHtmlStyle(styleSet.GetDropDownStyle(XDropDownStyles.VScrollBarButton));
			scrollBar.GetDownButton().SetHtmlStyle(styleSet.GetDropDownStyle(XDropDownStyles.VScrollBarButton));

			scrollBar.GetUpperTrack().SetHtmlStyle(styleSet.GetDropDownStyle(XDropDownStyles.VScrollBarPage));
			scrollBar.GetLowerTrack().SetHtmlStyle(styleSet.GetDropDownStyle(XDropDownStyles.VScrollBarPage));
			scrollBar.GetThumb().SetHtmlStyle(styleSet.GetDropDownStyle(XDropDownStyles.VScrollBarThumb));
			// Clears any gripper image that Render set on the thumb while the theme path was in
			// use.
			scrollBar.GetThumb().SetBackgroundImage(null);
			// Children are styled after this element's own scroll-bar parts.
			base.ApplyStyle(styleSet);

			// When the owner hides its grip, the grip is hidden and its styling and sizing are
			// skipped.
			if(!GetOwnerElement().IsGripVisible())
			{
				grip.SetVisible(false);
				return;
			}

			grip.SetHtmlStyle(topLayout ? styleSet.GetDropDownStyle(XDropDownStyles.ComboGripTopPanel) : styleSet.GetDropDownStyle(XDropDownStyles.ComboGripPanel));

			// The grip panel height is the style constant for grip panels, scaled to pixels.
			grip.SetHeight(styleSet.ScaleToPixels(ic.ConstSet[StyleConst.GripPanelHeight]));

			gripHandle.SetHtmlStyle(styleSet.GetDropDownStyle(XDropDownStyles.ComboGripHandle));
			((Cell)gripHandle).SetSize(styleSet.ToPixelSize(ic.GlyphSet.GetSize(StyleGlyph.PopupResizeGripper)));

			grip.SetVisible(true);
		}

		internal override void ApplyStyleSet(InputPanelTheme.ThemeStyleSet2 styleSet)
		{
			// The pane style is cloned before its font is set to the input panel's font. Only this
			// element gets that font; the scroll container and content panel receive the uncloned
			// pane style.
			HtmlStyle panelStyle = styleSet.GetComboBoxStyle(ComboBoxStyles.Pane).Clone();

			C1InputPanel inputPanel = styleSet.Owner;
			if(inputPanel != null)
			{
				panelStyle.SetFont(inputPanel.Font);
			}
			SetHtmlStyle(panelStyle);
			scrollContainer.SetHtmlStyle(styleSet.GetComboBoxStyle(ComboBoxStyles.Pane));
			contentPanel.SetHtmlStyle(styleSet.GetComboBoxStyle(ComboBoxStyles.Pane));

			ScrollBarElement scrollBar = scrollContainer.GetVerticalScrollBar();
			scrollBar.SetFlat(true);
			scrollBar.SetZoom(styleSet.FontZoom);

			upArrow.SetHtmlStyle(styleSet.GetScrollBarStyle(ScrollBarStyles.ArrowUp));
			upArrow.SetSize(styleSet.ScaleSize(upArrow.GetHtmlStyle().GetImage().Size));
			downArrow.SetHtmlStyle(styleSet.GetScrollBarStyle(ScrollBarStyles.ArrowDown));
			// Unlike the up arrow, the down arrow's size also includes its style's padding.
			downArrow.SetSize(downArrow.GetHtmlStyle().AddPadding(styleSet.ScaleSize(downArrow.GetHtmlStyle().GetImage().Size)));

			panelStyle = styleSet.GetScrollBarStyle(ScrollBarStyles.VScrollButton);
			// Each button and the thumb get their own clone, so OnScrollBarHoverChanged sets
			// background images on these copies.
			scrollBar.GetUpButton().SetHtmlStyle(panelStyle.Clone());
			scrollBar.GetDownButton().SetHtmlStyle(panelStyle.Clone());
			panelStyle = styleSet.GetScrollBarStyle(ScrollBarStyles.VScrollPage);
			scrollBar.GetUpperTrack().SetHtmlStyle(panelStyle);
			scrollBar.GetLowerTrack().SetHtmlStyle(panelStyle);
			scrollBar.GetThumb().SetHtmlStyle(styleSet.GetScrollBarStyle(ScrollBarStyles.VScrollThumb).Clone());

			base.ApplyStyleSet(styleSet);

			if(!GetOwnerElement().IsGripVisible())
			{
				grip.SetVisible(false);
				return;
			}

			grip.SetHtmlStyle(topLayout ? styleSet.GetComboBoxStyle(ComboBoxStyles.GripTopPanel) : styleSet.GetComboBoxStyle(ComboBoxStyles.GripPanel));

			// On the theme path the grip panel height comes from the scaled height of its style
			// image.
			grip.SetHeight(styleSet.ScaleLength(grip.GetHtmlStyle().GetImage().Height));

			gripHandle.SetHtmlStyle(styleSet.GetComboBoxStyle(ComboBoxStyles.GripHandle));
			((Cell)gripHandle).SetSize(styleSet.ScaleSize(gripHandle.GetHtmlStyle().GetImage().Size));

			grip.SetVisible(true);
		}

		public override void Render(Graphics g)
		{
			base.Render(g);

			// The flag is cleared before scrolling, so one SetNeedsRefresh(true) leads to at most
			// one ScrollIntoView call.
			if(needsRefresh)
			{
				needsRefresh = false;
				InputOptionPanel option = GetOwnerElement().GetSelectedOption();
				if(option != null)
				{
					GetOwnerElement().ScrollIntoView(option, true);
				}
			}

			if(!IsOwnerReady())
			{
				ScrollBarElement.ScrollThumb thumb = scrollContainer.GetVerticalScrollBar().GetThumb();

				C1InputPanel inputPanel = GetOwner().GetPanelHost().InputPanel;
				// The gripper image is shown only when the thumb is at least as wide as the scaled
				// value of 14; a narrower thumb has its background image cleared.
				if(inputPanel != null && thumb.GetWidth() >= inputPanel.GetScaleValue(14))
				{
					if(image != null)
					{
						image.Dispose();
						image = null;
					}

					System.Drawing.Image img = inputPanel.ThemeStyleSet.Theme.ScrollBarGripperNormalImage;

					Size imgSize = inputPanel.GetScaleSize(img.Size);
					// If scaling leaves the size unchanged, the theme image is used directly.
					// Otherwise a resized Bitmap is created and kept in image, and the previous
					// one was disposed above.
					if(imgSize == img.Size)
					{
						thumb.SetBackgroundImage(img);
					}
					else
					{
						image = new Bitmap(img, imgSize);
						thumb.SetBackgroundImage(image);
					}
				}
				else
				{
					thumb.SetBackgroundImage(null);
				}
			}
		}

		internal ComboBoxElement GetOwnerElement()
		{
			// Safe to cast because the constructor accepts only a ComboBoxElement owner.
			return (ComboBoxElement)GetOwner();
		}

		/// <summary>
		/// Runs only while the owner is not ready, an InputPanel exists and all three styles are
		/// non-null. It switches the buttons and thumb between the theme's hot and normal images
		/// according to mouse-over, then invalidates the scroll bar so it repaints.
		/// </summary>
		private void OnScrollBarHoverChanged(object sender, EventArgs e)
		{
			if(!IsOwnerReady())
			{
				ScrollBarElement scrollBar = scrollContainer.GetVerticalScrollBar();
				HtmlStyle upButton = scrollBar.GetUpButton().GetHtmlStyle();
				HtmlStyle downButton = scrollBar.GetDownButton().GetHtmlStyle();
				HtmlStyle thumbStyle = scrollBar.GetThumb().GetHtmlStyle();
				C1InputPanel inputPanel = GetOwner().GetPanelHost().InputPanel;
				if(inputPanel != null)
				{
					if((upButton != null) && (downButton != null) && (thumbStyle != null))
					{
						InputPanelTheme theme = inputPanel.ThemeStyleSet.Theme;
						if(scrollBar.IsMouseOver())
						{
							upButton.SetBackgroundImage(theme.ScrollBarButtonScrollBarHotImage);
							downButton.SetBackgroundImage(theme.ScrollBarButtonScrollBarHotImage);
							thumbStyle.SetBackgroundImage(theme.ScrollBarThumbScrollBarHotImage);
						}
						else
						{
							upButton.SetBackgroundImage(theme.ScrollBarButtonNormalImage);
							downButton.SetBackgroundImage(theme.ScrollBarButtonNormalImage);
							thumbStyle.SetBackgroundImage(theme.ScrollBarThumbNormalImage);
						}
						scrollBar.Invalidate();
					}
				}
			}
		}
	}
}
