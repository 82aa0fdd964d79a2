/*
 * Hosts the root of an input panel: a scroll container whose content is a layout panel for the
 * items, with the panel's background, border and scroll bar look layered on top. Styling takes one
 * of two paths chosen by the visual style. Custom uses a StyleSetBuilder and paints scroll parts
 * through ApplyPanelStyle; every other style builds a theme style set and swaps themed images.
 * Either path also restyles each item of the owning panel. Setters compare the old and new values,
 * then mark the panel dirty and raise the matching change event. The element creates its own
 * brushes and scaled gripper bitmaps and disposes them in ReleaseResources.
 */
namespace C1.Win.C1InputPanel
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using C1.Framework;

	internal class InputPanelElement : ScrollContainer, ITextProvider, IBackgroundFill
	{
		#region Members

		private C1InputPanel m_panel;
		private VisualStyle m_style;
		private InputPanelTheme.ThemeStyleSet2 m_comboStyles;
		private StyleSetBuilder m_inputStyles;
		private LayoutPanelElement m_innerPanel;
		private ImageElement m_vscrollUp;
		private ImageElement m_vscrollDown;
		private ImageElement m_hscrollLeft;
		private ImageElement m_hscrollRight;
		/// <summary>
		/// Brush for the user background colour; null when that colour is empty, and then the
		/// themed panel brush is used.
		/// </summary>
		private Brush m_brush;
		private Image m_image;
		private ImageLayout m_imageLayout;
		/// <summary>
		/// Set through Get/SetBackgroundOpacity, and read by both styling paths as the border
		/// thickness.
		/// </summary>
		private int m_borderWidth;
		/// <summary>
		/// Gripper bitmaps created by Render when a device scale is in effect, disposed on
		/// replacement and in ReleaseResources.
		/// </summary>
		private Image m_vscrollImage;
		private Image m_hscrollImage;
		/// <summary>
		/// Border brush built from m_panelColor, used in the custom path when the border width is
		/// positive.
		/// </summary>
		private Brush m_panelBrush;
		private string m_name = string.Empty;
		private Color m_color = Color.Empty;
		private Color m_borderColor = Color.Empty;
		private Color m_panelColor = Color.Empty;

		#endregion

		#region Ctor

		internal InputPanelElement(C1InputPanel owner)
		{
			m_panel = owner;
			m_style = VisualStyle.System;
			m_imageLayout = ImageLayout.Tile;
			// Defaults: System style, tiled background, and a border colour taken from the theme.
			m_panelColor = InputPanelTheme.BorderColor;
			m_panelBrush = new SolidBrush(m_panelColor);
			this.SetGridSnap(true);
			base.SetScrollBars(ScrollBars.Both);

			// creates scrollbar arrows;
			this.m_vscrollUp = new ImageElement();
			this.m_vscrollDown = new ImageElement();
			ScrollBarElement scrollBar = this.GetVerticalScrollBar();
			scrollBar.BackwardElement.Children().Add(this.m_vscrollUp);
			scrollBar.ForwardElement.Children().Add(this.m_vscrollDown);
			// Hover on either bar swaps the themed button and thumb images; the handlers return
			// early in Custom style.
			scrollBar.HoverChanged += new EventHandler(this.OnModifyVScroll);

			this.m_hscrollLeft = new ImageElement();
			this.m_hscrollRight = new ImageElement();
			scrollBar = this.GetHorizontalScrollBar();
			scrollBar.BackwardElement.Children().Add(this.m_hscrollLeft);
			scrollBar.ForwardElement.Children().Add(this.m_hscrollRight);
			scrollBar.HoverChanged += new EventHandler(this.OnModifyHScroll);

			// creates inner panel;
			this.m_innerPanel = new LayoutPanelElement(this);
			// The inner layout panel becomes the scrolled content, so item layout size drives the
			// scroll ranges.
			this.SetContentVisual(this.m_innerPanel);
		}

		#endregion

		#region Interfaces

		/// <summary>
		/// The panel background is reported as opaque, and the brush and colour come from
		/// SetBackgroundColor.
		/// </summary>
		bool IBackgroundFill.IsTransparent
		{
			get { return false; }
		}

		Brush IBackgroundFill.GetBrush(Rectangle bounds)
		{
			return this.m_brush;
		}

		Color IBackgroundFill.GetColor()
		{
			return this.m_color;
		}

		string ITextProvider.Text
		{
			get { return this.m_name; }
		}

		#endregion

		#region Props

		internal string GetPanelText()
		{
			return this.m_name;
		}

		internal void SetPanelText(string value)
		{
			// Null is stored as an empty string, so the text getters never return null.
			this.m_name = value ?? string.Empty;
		}

		internal Image GetBackgroundImage()
		{
			return this.m_image;
		}

		internal void SetBackgroundImage(Image value)
		{
			// Compared by reference, so passing the same image again raises no event.
			if (!Object.ReferenceEquals(this.m_image, value))
			{
				this.m_image = value;
				this.m_panel.Dirty();
				this.m_panel.RaiseBackgroundImageChanged();
			}
		}

		internal ImageLayout GetBackgroundLayout()
		{
			return this.m_imageLayout;
		}

		internal void SetBackgroundLayout(ImageLayout value)
		{
			if (this.m_imageLayout != value)
			{
				this.m_imageLayout = value;
				this.m_panel.Dirty();
				this.m_panel.RaiseBackgroundImageLayoutChanged();
			}
		}

		internal Color GetBackgroundColor()
		{
			return this.m_color;
		}

		/// <summary>
		/// The old brush is disposed before a new one is built. An empty colour leaves m_brush
		/// null, which makes ApplyPanelStyle fall back to the themed panel brush and skips
		/// SetBackColor in the theme path.
		/// </summary>
		internal void SetBackgroundColor(Color value)
		{
			if (this.m_color != value)
			{
				if (this.m_brush != null)
				{
					this.m_brush.Dispose();
					this.m_brush = null;
				}

				this.m_color = value;

				if (!value.IsEmpty)
					this.m_brush = new SolidBrush(value);

				this.m_panel.Dirty();
				this.m_panel.RaiseBackColorChanged();
			}
		}

		internal Color GetBorderColor()
		{
			return this.m_borderColor;
		}

		internal void SetBorderColor(Color value)
		{
			if (this.m_borderColor != value)
			{
				this.m_borderColor = value;
				this.m_panel.Dirty();
				this.m_panel.RaiseBorderColorChanged();
			}
		}

		internal int GetBackgroundOpacity()
		{
			return this.m_borderWidth;
		}

		/// <summary>
		/// The value only marks the panel dirty and raises no event; it is picked up by the next
		/// style application.
		/// </summary>
		internal void SetBackgroundOpacity(int value)
		{
			if (this.m_borderWidth != value)
			{
				this.m_borderWidth = value;
				this.m_panel.Dirty();
			}
		}

		internal Color GetPanelColor()
		{
			return this.m_panelColor;
		}

		/// <summary>
		/// Same brush handling as SetBackgroundColor, but for the border brush; no change event is
		/// raised.
		/// </summary>
		internal void SetPanelColor(Color value)
		{
			if (this.m_panelColor != value)
			{
				if (this.m_panelBrush != null)
				{
					this.m_panelBrush.Dispose();
					this.m_panelBrush = null;
				}

				this.m_panelColor = value;

				if (!value.IsEmpty)
					this.m_panelBrush = new SolidBrush(value);

				this.m_panel.Dirty();
			}
		}

		/// <summary>
		/// Created on first use. It is rebuilt only when the panel's refresh flag is set, and that
		/// flag is shared with GetComboStyleSet, so whichever builder is called first clears it.
		/// </summary>
		internal StyleSetBuilder GetInputStyleSet()
		{
			if (this.m_inputStyles == null)
				this.m_inputStyles = new StyleSetBuilder(this.m_panel);

			if (this.m_panel.StyleSetNeedsRefresh)
			{
				this.m_inputStyles.BuildStyles();
				this.m_panel.StyleSetNeedsRefresh = false;
			}

			return this.m_inputStyles;
		}

		/// <summary>
		/// Created on first use for the theme of the current visual style. SetVisualStyle drops it
		/// so the next call rebuilds it with the new theme.
		/// </summary>
		internal InputPanelTheme.ThemeStyleSet2 GetComboStyleSet()
		{
			if (this.m_comboStyles == null)
				this.m_comboStyles = new InputPanelTheme.ThemeStyleSet2(this.m_panel, InputPanelTheme.FromVisualStyle(this.m_style));

			if (this.m_panel.StyleSetNeedsRefresh)
			{
				this.m_comboStyles.BuildStyles();
				this.m_panel.StyleSetNeedsRefresh = false;
			}

			return this.m_comboStyles;
		}

		internal VisualStyle GetVisualStyle()
		{
			return this.m_style;
		}

		internal void SetVisualStyle(VisualStyle value)
		{
			if (this.m_style != value)
			{
				this.m_style = value;

				// The old theme set is released and nulled so GetComboStyleSet recreates it for
				// the new style.
				if (this.m_comboStyles != null)
				{
					this.m_comboStyles.Release();
					this.m_comboStyles = null;
				}

				// make sure the window's new drawing calculated and refreshed.
				this.m_panel.StyleSetNeedsRefresh = true;
				this.m_panel.Dirty();
			}
		}

		internal bool IsCustomStyle()
		{
			return this.m_style == VisualStyle.Custom;
		}

		internal C1InputPanel GetInputPanel()
		{
			return this.m_panel;
		}

		internal LayoutPanelElement GetRootElement()
		{
			return this.m_innerPanel;
		}

		#endregion

		#region Overrides

		/// <summary>
		/// Disposes the brushes and cached gripper bitmaps and releases the theme style set. Each
		/// field is nulled so a second call does nothing and a later theme lookup creates a fresh
		/// set.
		/// </summary>
		internal void ReleaseResources()
		{
			if (this.m_brush != null)
			{
				this.m_brush.Dispose();
				this.m_brush = null;
			}

			if (this.m_panelBrush != null)
			{
				this.m_panelBrush.Dispose();
				this.m_panelBrush = null;
			}

			if (this.m_vscrollImage != null)
			{
				this.m_vscrollImage.Dispose();
				this.m_vscrollImage = null;
			}

			if (this.m_hscrollImage != null)
			{
				this.m_hscrollImage.Dispose();
				this.m_hscrollImage = null;
			}

			if (this.m_comboStyles != null)
			{
				this.m_comboStyles.Release();
				this.m_comboStyles = null;
			}
		}

		/// <summary>
		/// Custom style takes the StyleSetBuilder path; every other style takes the theme path.
		/// </summary>
		internal void RefreshStyles()
		{
			if (this.IsCustomStyle())
			{
				this.ApplyInputStyles(this.GetInputStyleSet());
				return;
			}

			this.ApplyComboStyles(this.GetComboStyleSet());
		}

		/// <summary>
		/// Fills paint arguments by element name. The panel gets the user brush or the themed panel
		/// brush, plus the border and background image. Arrows get a coloured glyph, while buttons
		/// and thumbs get a 1 px border and a brush chosen pressed, then hover, then normal. Track
		/// brushes are set only when the bar's thumb is enabled. Disabled targets get nothing set
		/// but still return true, and unknown names return false.
		/// </summary>
		protected override bool ApplyPanelStyle(PaintArgs e, Cell target)
		{
			StyleSetBuilder layout = (StyleSetBuilder)e.Context;
			InputStyle istyle = layout.GetInputStyle();
			StyleColorSet color = istyle.ColorSet;

			switch (e.Element)
			{
				case "InputPanel":
					if (this.m_brush != null)
						e.Set((IBackgroundFill)this);
					else
						e.Set(istyle.BrushSet.GetBrush(StyleBrush.Panel));

					// The border is drawn only with a positive width and a non-null border brush,
					// so an empty border colour hides it.
					if (this.m_borderWidth > 0 && this.m_panelBrush != null)
					{
						e.Set(layout.GetThickness(this.m_borderWidth));
						e.SetBorderBrush(this.m_panelBrush);
					}

					e.Set(this.m_image);
					break;

				case "VScrollArrow":
					if (target.IsEnabled())
					{
						StyleGlyph glyph;

						// The up and left cells are recognised by reference; any other enabled
						// arrow target gets the down or right glyph.
						if (Object.ReferenceEquals(target, this.m_vscrollUp))
							glyph = StyleGlyph.ArrowUp;
						else
							glyph = StyleGlyph.ArrowDown;

						e.Set(istyle.GlyphSet.GetColored(glyph, istyle.ColorSet[StyleColor.ScrollBarArrow], e.Style));
					}
					break;

				case "HScrollArrow":
					if (target.IsEnabled())
					{
						StyleGlyph glyph;

						if (Object.ReferenceEquals(target, this.m_hscrollLeft))
							glyph = StyleGlyph.ArrowLeft;
						else
							glyph = StyleGlyph.ArrowRight;

						e.Set(istyle.GlyphSet.GetColored(glyph, istyle.ColorSet[StyleColor.ScrollBarArrow], e.Style));
					}
					break;

				case "VScrollBarButton":
				case "HScrollBarButton":

					if (target.IsEnabled())
					{
						e.Set(new BorderWidths(1));

						StyleColor border;
						if (target.IsPressed())
						{
							border = StyleColor.ScrollBarButtonPressedBorder;
							e.Set(istyle.BrushSet.GetBrush(StyleBrush.ScrollBarButtonPressed));
						}
						else
						{
							if (target.IsHover())
							{
								border = StyleColor.ScrollBarButtonHotBorder;
								e.Set(istyle.BrushSet.GetBrush(StyleBrush.ScrollBarButtonHot));
							}
							else
							{
								border = StyleColor.ScrollBarButtonBorder;
								e.Set(istyle.BrushSet.GetBrush(StyleBrush.ScrollBarButton));
							}
						}

						e.SetBorderBrush(color.GetBrush(border));
					}
					break;

				case "VScrollBarThumb":
				case "HScrollBarThumb":

					if (target.IsEnabled())
					{
						e.Set(new BorderWidths(1));
						StyleColor border;

						if (target.IsPressed())
						{
							border = StyleColor.ScrollBarThumbPressedBorder;
							e.Set(istyle.BrushSet.GetBrush(StyleBrush.ScrollBarThumbPressed));
						}
						else
						{
							if (target.IsHover())
							{
								border = StyleColor.ScrollBarThumbHotBorder;
								e.Set(istyle.BrushSet.GetBrush(StyleBrush.ScrollBarThumbHot));
							}
							else
							{
								border = StyleColor.ScrollBarThumbBorder;
								e.Set(istyle.BrushSet.GetBrush(StyleBrush.ScrollBarThumb));
							}
						}

						e.SetBorderBrush(color.GetBrush(border));
					}
					break;

				case "VScrollBarPage":
					if (this.GetVerticalScrollBar().MetricsElement.IsEnabled())
						e.Set(istyle.BrushSet.GetBrush(StyleBrush.ScrollBarTrack));
					break;

				case "HScrollBarPage":
					if (this.GetHorizontalScrollBar().MetricsElement.IsEnabled())
						e.Set(istyle.BrushSet.GetBrush(StyleBrush.ScrollBarTrack));
					break;

				default:
					return false;
			}

			return true;
		}

		/// <summary>
		/// Custom-style path. The inner panel and panel styles are cloned before the spacing,
		/// padding, background and font are set, so the shared style set is not modified. A
		/// positive border width widens the padding by the scaled width. Both scroll bars are
		/// switched to owner draw, with their arrows sized from the glyph set and their thumb
		/// images cleared. Finally each panel item restyles itself from the same builder.
		/// </summary>
		internal void ApplyInputStyles(StyleSetBuilder layout)
		{
			InputStyle istyle = layout.GetInputStyle();
			this.m_innerPanel.SetSkinLayout(layout.GetElementStyle(XElementStyles.InnerPanel).Clone());
			this.m_innerPanel.GetSkinLayout().SetSpacing(layout.ToPixelSize(this.m_panel.ChildSpacing));

			HtmlStyle vlayout = layout.GetElementStyle(XElementStyles.InputPanel).Clone();
			vlayout.SetPadding(layout.GetThickness(this.m_panel.Padding));

			if (this.m_borderWidth > 0)
				vlayout.SetPadding(vlayout.GetPadding().Expand(layout.ScaleToPixels(this.m_borderWidth)));

			// Maps WinForms image layouts onto background settings: None is top-left, Center is
			// centred, Tile and Stretch map directly, and Zoom fits the image.
			switch (this.m_imageLayout)
			{
				case ImageLayout.None:
					vlayout.SetBackgroundAlignment(BackgroundAlignment.Normal);
					vlayout.SetBackgroundRepeat(BackgroundRepeat.TopLeft);
					break;

				case ImageLayout.Tile:
					vlayout.SetBackgroundAlignment(BackgroundAlignment.Tile);
					break;

				case ImageLayout.Center:
					vlayout.SetBackgroundAlignment(BackgroundAlignment.Normal);
					vlayout.SetBackgroundRepeat(BackgroundRepeat.Center);
					break;

				case ImageLayout.Stretch:
					vlayout.SetBackgroundAlignment(BackgroundAlignment.Stretch);
					break;

				case ImageLayout.Zoom:
					vlayout.SetBackgroundAlignment(BackgroundAlignment.Fit);
					break;
			}

			vlayout.SetFont(this.m_panel.Font);
			this.SetSkinLayout(vlayout);

			ScrollBarElement scrollBar = this.GetVerticalScrollBar();
			scrollBar.SetOwnerDraw(true);
			scrollBar.SetZoomFactor(layout.GetFontZoomFactor());
			scrollBar.SetSkinLayout(layout.GetDropDownStyle(XDropDownStyles.VScrollBar));

			// line layout 
			this.m_vscrollUp.SetSkinLayout(layout.GetDropDownStyle(XDropDownStyles.VScrollArrow));
			this.m_vscrollUp.SetSize(layout.ToPixelSize(istyle.GlyphSet.GetSize(StyleGlyph.ArrowUp)));

			this.m_vscrollDown.SetSkinLayout(layout.GetDropDownStyle(XDropDownStyles.VScrollArrow));
			this.m_vscrollDown.SetSize(layout.ToPixelSize(istyle.GlyphSet.GetSize(StyleGlyph.ArrowDown)));

			// thumb/paging layout
			scrollBar.BackwardElement.SetSkinLayout(layout.GetDropDownStyle(XDropDownStyles.VScrollBarButton));
			scrollBar.ForwardElement.SetSkinLayout(layout.GetDropDownStyle(XDropDownStyles.VScrollBarButton));
			scrollBar.MeasureElement.SetSkinLayout(layout.GetDropDownStyle(XDropDownStyles.VScrollBarPage));
			scrollBar.ReserveElement.SetSkinLayout(layout.GetDropDownStyle(XDropDownStyles.VScrollBarPage));
			scrollBar.MetricsElement.SetSkinLayout(layout.GetDropDownStyle(XDropDownStyles.VScrollBarThumb));
			scrollBar.MetricsElement.SetImage(null);

			scrollBar = this.GetHorizontalScrollBar();
			scrollBar.SetOwnerDraw(true);
			scrollBar.SetZoomFactor(layout.GetFontZoomFactor());
			scrollBar.SetSkinLayout(layout.GetDropDownStyle(XDropDownStyles.HScrollBar));

			// line layout
			this.m_hscrollLeft.SetSkinLayout(layout.GetDropDownStyle(XDropDownStyles.HScrollArrow));
			this.m_hscrollLeft.SetSize(layout.ToPixelSize(istyle.GlyphSet.GetSize(StyleGlyph.ArrowLeft)));

			this.m_hscrollRight.SetSkinLayout(layout.GetDropDownStyle(XDropDownStyles.HScrollArrow));
			this.m_hscrollRight.SetSize(layout.ToPixelSize(istyle.GlyphSet.GetSize(StyleGlyph.ArrowRight)));

			// thumb/paging layout
			scrollBar.BackwardElement.SetSkinLayout(layout.GetDropDownStyle(XDropDownStyles.HScrollBarButton));
			scrollBar.ForwardElement.SetSkinLayout(layout.GetDropDownStyle(XDropDownStyles.HScrollBarButton));
			scrollBar.MeasureElement.SetSkinLayout(layout.GetDropDownStyle(XDropDownStyles.HScrollBarPage));
			scrollBar.ReserveElement.SetSkinLayout(layout.GetDropDownStyle(XDropDownStyles.HScrollBarPage));
			scrollBar.MetricsElement.SetSkinLayout(layout.GetDropDownStyle(XDropDownStyles.HScrollBarThumb));
			scrollBar.MetricsElement.SetImage(null);

			foreach (InputComponent c in this.m_panel.Items)
			{
				c.XInputElement.ApplyStyleSet(layout);
			}
		}

		/// <summary>
		/// Theme path. It starts from cloned core styles and applies the background image only when
		/// one is set, the back colour only when it is not empty, and the border only when the
		/// width is positive. Each bar's buttons get separate clones, so the hover handlers can
		/// swap their images one element at a time. The page style is shared by both track parts,
		/// and every item receives the theme set at the end.
		/// </summary>
		internal void ApplyComboStyles(InputPanelTheme.ThemeStyleSet2 layout)
		{
			this.m_innerPanel.SetSkinLayout(layout.GetCoreStyle(CoreStyles.InnerPanel).Clone());
			this.m_innerPanel.GetSkinLayout().SetSpacing(layout.ScaleSize(this.m_panel.ChildSpacing));

			HtmlStyle vlayout = layout.GetCoreStyle(CoreStyles.InputPanel).Clone();
			vlayout.SetPadding(layout.CreatePaddingMargin(this.m_panel.Padding));

			if (this.m_image != null)
			{
				vlayout.SetImage(this.m_image);
				switch (this.m_imageLayout)
				{
					case ImageLayout.None:
						vlayout.SetBackgroundAlignment(BackgroundAlignment.Normal);
						vlayout.SetBackgroundRepeat(BackgroundRepeat.TopLeft);
						break;

					case ImageLayout.Tile:
						vlayout.SetBackgroundAlignment(BackgroundAlignment.Tile);
						break;

					case ImageLayout.Center:
						vlayout.SetBackgroundAlignment(BackgroundAlignment.Normal);
						vlayout.SetBackgroundRepeat(BackgroundRepeat.Center);
						break;

					case ImageLayout.Stretch:
						vlayout.SetBackgroundAlignment(BackgroundAlignment.Stretch);
						break;

					case ImageLayout.Zoom:
						vlayout.SetBackgroundAlignment(BackgroundAlignment.Fit);
						break;
				}
			}

			if (!this.m_color.IsEmpty)
				vlayout.SetBackColor(this.m_color);

			if (this.m_borderWidth > 0)
			{
				vlayout.SetBorderWidths(layout.CreateMargin(this.m_borderWidth));
				vlayout.SetBorderColor(this.m_panelColor);
			}

			vlayout.SetFont(this.m_panel.Font);
			this.SetSkinLayout(vlayout);

			ScrollBarElement scrollBar = this.GetVerticalScrollBar();
			scrollBar.SetOwnerDraw(true);
			scrollBar.SetZoomFactor(layout.FontZoom);

			// line layout 
			this.m_vscrollUp.SetSkinLayout(layout.GetScrollBarStyle(ScrollBarStyles.ArrowUp));
			// Arrow sizes come from the style image scaled by the theme; the down and right arrows
			// also add the style's outer size.
			this.m_vscrollUp.SetSize(layout.ScaleSize(this.m_vscrollUp.GetSkinLayout().GetImage().Size));

			this.m_vscrollDown.SetSkinLayout(layout.GetScrollBarStyle(ScrollBarStyles.ArrowDown));
			this.m_vscrollDown.SetSize(this.m_vscrollDown.GetSkinLayout().GetOuterSize(layout.ScaleSize(this.m_vscrollDown.GetSkinLayout().GetImage().Size)));

			// thumb/paging layout
			vlayout = layout.GetScrollBarStyle(ScrollBarStyles.VScrollButton);
			scrollBar.BackwardElement.SetSkinLayout(vlayout.Clone());
			scrollBar.ForwardElement.SetSkinLayout(vlayout.Clone());

			vlayout = layout.GetScrollBarStyle(ScrollBarStyles.VScrollPage);
			scrollBar.MeasureElement.SetSkinLayout(vlayout);
			scrollBar.ReserveElement.SetSkinLayout(vlayout);

			scrollBar.MetricsElement.SetSkinLayout(layout.GetScrollBarStyle(ScrollBarStyles.VScrollThumb).Clone());

			scrollBar = this.GetHorizontalScrollBar();
			scrollBar.SetOwnerDraw(true);
			scrollBar.SetZoomFactor(layout.FontZoom);

			// line layout 
			this.m_hscrollLeft.SetSkinLayout(layout.GetScrollBarStyle(ScrollBarStyles.ArrowLeft));
			this.m_hscrollLeft.SetSize(layout.ScaleSize(this.m_hscrollLeft.GetSkinLayout().GetImage().Size));

			this.m_hscrollRight.SetSkinLayout(layout.GetScrollBarStyle(ScrollBarStyles.ArrowRight));
			this.m_hscrollRight.SetSize(this.m_hscrollRight.GetSkinLayout().GetOuterSize(layout.ScaleSize(this.m_hscrollRight.GetSkinLayout().GetImage().Size)));

			// thumb/paging layout
			vlayout = layout.GetScrollBarStyle(ScrollBarStyles.HScrollButton);
			scrollBar.BackwardElement.SetSkinLayout(vlayout.Clone());
			scrollBar.ForwardElement.SetSkinLayout(vlayout.Clone());

			vlayout = layout.GetScrollBarStyle(ScrollBarStyles.HScrollPage);
			scrollBar.MeasureElement.SetSkinLayout(vlayout);
			scrollBar.ReserveElement.SetSkinLayout(vlayout);

			scrollBar.MetricsElement.SetSkinLayout(layout.GetScrollBarStyle(ScrollBarStyles.HScrollThumb).Clone());

			foreach (InputComponent c in this.m_panel.Items)
			{
				c.XInputElement.ApplyComboStyleSet(layout);
			}
		}

		/// <summary>
		/// Theme path only. The buttons and thumb show the hot images while the bar is hovered and
		/// the normal images otherwise. The null check skips the swap until the theme styles have
		/// been applied.
		/// </summary>
		private void OnModifyVScroll(object sender, EventArgs e)
		{
			if (!this.IsCustomStyle())
			{
				ScrollBarElement scrollBar = this.GetVerticalScrollBar();
				HtmlStyle backward = scrollBar.BackwardElement.GetSkinLayout();
				HtmlStyle forward = scrollBar.ForwardElement.GetSkinLayout();
				HtmlStyle thumb = scrollBar.MetricsElement.GetSkinLayout();
				InputPanelTheme theme = this.GetComboStyleSet().Theme;

				if (backward != null && forward != null && thumb != null)
				{
					if (scrollBar.IsHover())
					{
						backward.SetImage(theme.ScrollBarButtonScrollBarHotImage);
						forward.SetImage(theme.ScrollBarButtonScrollBarHotImage);
						thumb.SetImage(theme.ScrollBarThumbScrollBarHotImage);
					}
					else
					{
						backward.SetImage(theme.ScrollBarButtonNormalImage);
						forward.SetImage(theme.ScrollBarButtonNormalImage);
						thumb.SetImage(theme.ScrollBarThumbNormalImage);
					}

					scrollBar.Invalidate();
				}
			}
		}

		/// <summary>
		/// Same as the vertical handler, but uses the theme's Alt images meant for the horizontal
		/// orientation.
		/// </summary>
		private void OnModifyHScroll(object sender, EventArgs e)
		{
			if (!this.IsCustomStyle())
			{
				ScrollBarElement scrollBar = this.GetHorizontalScrollBar();
				HtmlStyle backward = scrollBar.BackwardElement.GetSkinLayout();
				HtmlStyle forward = scrollBar.ForwardElement.GetSkinLayout();
				HtmlStyle thumb = scrollBar.MetricsElement.GetSkinLayout();
				InputPanelTheme theme = this.GetComboStyleSet().Theme;

				if (backward != null && forward != null && thumb != null)
				{
					if (scrollBar.IsHover())
					{
						backward.SetImage(theme.ScrollBarButtonScrollBarHotAlt);
						forward.SetImage(theme.ScrollBarButtonScrollBarHotAlt);
						thumb.SetImage(theme.ScrollBarThumbScrollBarHotAlt);
					}
					else
					{
						backward.SetImage(theme.ScrollBarButtonNormalAlt);
						forward.SetImage(theme.ScrollBarButtonNormalAlt);
						thumb.SetImage(theme.ScrollBarThumbNormalAlt);
					}

					scrollBar.Invalidate();
				}
			}
		}

		/// <summary>
		/// Renders the container, updates the panel's child region, then renders again while
		/// visible. In theme styles it then puts a gripper image on each thumb that is enabled and
		/// at least ToDevice(14) long, and clears the image otherwise.
		/// </summary>
		public override void Render(Graphics g)
		{
			base.Render(g);

			this.m_panel.UpdateChildRegion();

			if (this.IsVisible())
				base.Render(g);

			if (!this.IsCustomStyle())
			{
				C1InputPanel panel = this.m_panel;
				ScrollThumb metrics = this.GetVerticalScrollBar().MetricsElement;

				if (this.GetVerticalScrollBar().IsEnabled() && metrics.Height >= panel.ToDevice(14))
				{
					// The previous scaled bitmap is disposed before a new one is chosen, so at
					// most one cached gripper exists per bar.
					if (this.m_vscrollImage != null)
					{
						this.m_vscrollImage.Dispose();
						this.m_vscrollImage = null;
					}

					Image img = this.GetComboStyleSet().Theme.ScrollBarGripperNormalImage;
					Size size = panel.ToDevice(img.Size);

					// If ToDevice leaves the size unchanged, the theme image is used directly.
					// Otherwise a resized copy is made, for example 8x8 to 12x12, and kept so it
					// can be disposed later.
					if (size == img.Size)
					{
						metrics.SetImage(img);
					}
					else
					{
						this.m_vscrollImage = new Bitmap(img, size);
						metrics.SetImage(this.m_vscrollImage);
					}
				}
				else
				{
					metrics.SetImage(null);
				}

				metrics = this.GetHorizontalScrollBar().MetricsElement;

				if (this.GetHorizontalScrollBar().IsEnabled() && metrics.Width >= panel.ToDevice(14))
				{
					if (this.m_hscrollImage != null)
					{
						this.m_hscrollImage.Dispose();
						this.m_hscrollImage = null;
					}

					Image img = this.GetComboStyleSet().Theme.ScrollBarGripperNormalAlt;
					Size size = panel.ToDevice(img.Size);

					if (size == img.Size)
					{
						metrics.SetImage(img);
						// Returning here ends Render; the horizontal bar is the last step.
						return;
					}

					this.m_hscrollImage = new Bitmap(img, size);
					metrics.SetImage(this.m_hscrollImage);
					return;
				}

				metrics.SetImage(null);
			}
		}

		#endregion
	}
}
