/*
 * Builds a menu item element whose child tree is a dock panel holding an image cell on the left, a
 * drop-down arrow cell on the right and a text cell between them, and then styles it and handles
 * its input. InitializeElement creates that tree through BuildLayout. ApplyStyle or ApplyMenuStyle
 * later work out the shown image from the stored image, index and key, and give each cell a style
 * through one of two branches picked by cb(). ApplyElementStyle then picks brushes and colours for
 * each named style key from the pressed, hot, normal or disabled variants, according to a7(), di()
 * and c1(). Key, focus and mnemonic handlers raise events on the component returned by cc() and
 * call a8().e() for open keys. MenuItemNavigator moves the item's ItemListPopup to its first entry
 * when an item is activated.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace C1.Win.C1InputPanel
{
  /// <summary>
  /// The InputMenu class represents the base class
  /// of create elements contained for InputMenu.
  /// </summary>
  internal class MenuItemElement : InputElementBase, IImageOptions
  {
    #region Fields & Controls
    #region Stage 3	- Fields and private UI controls
    /// <summary>
    /// These cells make up the element tree built in BuildLayout: dockPanel sits inside a8(), and
    /// each DragHandlerBase cell holds exactly one child element. All of them stay null until
    /// BuildLayout runs, so any layout, styling or focus code below that touches them assumes
    /// InitializeElement has already run.
    /// </summary>
    protected Framework.DockPanel dockPanel; // menu dock panel
    protected Framework.DragHandlerBase imageCell; // image cell
    protected ImageStyleApplier imageElement; // image
    protected Framework.DragHandlerBase textCell; // menu item text cell
    protected Framework.LabelCell textElement; // menu item text
    protected Framework.DragHandlerBase dropDownCell; // menu item arrow cell
    protected Framework.DragHandlerBase arrowElement; // arrow element
    #endregion

    int indentLevel;
    // Image and ImageLocation members.
    private Image image;
    /// <summary>
    /// NotSetSize until SetImageSize stores a size; IImageOptions.a hands it out only while by() is
    /// false.
    /// </summary>
    private Size imageSize = InputUtil.NotSetSize;
    private InputImageAlignment imageAlignment = InputImageAlignment.MiddleCenter;
    private InputImageScaling imageScaling = InputImageScaling.Scale;
    /// <summary>
    /// An imageIndex of -1 and an empty imageKey both mean unset; SetImageIndex and SetImageKey
    /// clear the other value, so at most one of the two is in use at a time.
    /// </summary>
    private int imageIndex = -1;
    private string imageKey = string.Empty;
    #endregion
    internal MenuItemElement(InputMenu owner) : base(owner)
    {
    }
    #region Protected
    #region Controls
    protected override void InitializeElement()
    {
      // BuildLayout runs last, after base setup and am(true), so every cell field exists before
      // any of the style or layout methods below can reach it.
      base.InitializeElement();
      am (true);
      BuildLayout();
    }
    /// <summary>
    /// Create contained controls.
    /// </summary>
    protected virtual void BuildLayout()
    {
      // Creates the tree a8() > dockPanel > image, text and arrow cells, each with one child
      // element; the text element starts with an empty string.
      dockPanel = new Framework.DockPanel();

      // Image
      imageCell = new Framework.DragHandlerBase();
      imageElement = new ImageStyleApplier(this, false);

      // Menu item text
      textCell = new Framework.DragHandlerBase();
      textElement = new ElidedTextElement(this);
      textElement.a(string.Empty);

      // Arrow
      dropDownCell = new Framework.DragHandlerBase();
      // Arrow element
      arrowElement = new Framework.DragHandlerBase();

      // add all
      Children().Add(a8());
      a8().Children().Add(dockPanel);
      dockPanel.AddElement(imageCell, System.Windows.Forms.DockStyle.Left);
      dockPanel.AddElement(dropDownCell, System.Windows.Forms.DockStyle.Right);
      dockPanel.AddElement(textCell, System.Windows.Forms.DockStyle.Fill);

      imageCell.Children().Add(imageElement);
      textCell.Children().Add(textElement);
      dropDownCell.Children().Add(arrowElement);

      // The image and text cells start with au(false); UpdateLayout, SetText and SetCellImage
      // later call au(true) or pass whether there is content.
      imageCell.au(false);
      textCell.au(false);
    }
    protected override void UpdateLayout()
    {
      // Called from the cb() branch of ApplyStyle and ApplyMenuStyle; when by() is true the cells
      // keep their current au state.
      if (!by())
      {
        textCell.au(true);
        imageCell.au(true);
        this.n(true);
      }
    }
    #endregion
    #endregion
    #region Y1_Overrides
    #region ImageElement
    Size IImageOptions.a()
    {
      // The three IImageOptions members give out the stored options only while by() is false;
      // otherwise they return the same defaults the fields start with (NotSetSize, MiddleCenter,
      // Scale), so stored options have no effect while by() is true.
      if (!by())
        return this.GetImageSize();
      return InputUtil.NotSetSize;
    }
    InputImageAlignment IImageOptions.b()
    {
      if (!by())
        return this.GetImageAlignment();
      return InputImageAlignment.MiddleCenter;
    }
    InputImageScaling IImageOptions.c()
    {
      if (!by())
        return this.GetImageScaling();
      return InputImageScaling.Scale;
    }
    #endregion
    #endregion
    #region Public
    #region Properties
    #region [Appearance] / Behavior
    internal int GetIndentLevel() 
    { 
      return indentLevel; 
    }
    internal void SetIndentLevel(int value) 
    { 
      indentLevel = value; 
    }
    #endregion
    #region [Appearance] / ImageElement
    /// <summary>
    /// Gets or sets the text displayed in the menu item.
    /// </summary>
    internal string GetText()
    {
      return textElement.c();
    }
    internal void SetText(string value)
    {
      // While by() is false the text cell's au follows whether the text is non-empty, so "" passes
      // false; value must not be null in that case, because its Length is read.
      textElement.a(value);
      if (!by())
        textCell.au((value.Length > 0));
      dp(); // Invalidate
    }

    #region Image&ImageLocation
    // Image.
    internal Image GetCellImage()
    {
      return imageElement.Image();
    }
    internal void SetCellImage(Image value)
    {
      // The check is by reference, so passing the image already shown does nothing; while by() is
      // false the image cell's au is true only for a non-null image.
      if ((object)imageElement.Image() != (object)value)
      {
        imageElement.SetImage(value);
        if (!by())
          imageCell.au((value != null));
        dp(); // Invalidate
      }
    }
    // ImageBitmap.
    internal Image GetImage()
    {
      return image;
    }
    internal void SetImage(Image value)
    {
      // This is the source image, kept apart from the image shown in imageCell; ApplyStyle and
      // ApplyMenuStyle turn image, imageIndex and imageKey into the shown image through a(...).
      if (!object.ReferenceEquals(image, value))
      {
        image = value;
        br();
      }
    }
    // ImageResource.
    internal int GetImageIndex()
    {
      return imageIndex;
    }
    /// <summary>
    /// Gets or sets the resource ID of the menu item image.
    /// </summary>
    internal void SetImageIndex(int value)
    {
      if (value != imageIndex)
      {
        // Example: with imageKey "open", SetImageIndex(2) clears the key so index 2 is used, while
        // SetImageIndex(-1) stores -1 and leaves the key in place.
        if (value >= 0)
          imageKey = string.Empty;
        imageIndex = value;
        br();
      }
    }
    // ImageResourceName.
    internal string GetImageKey()
    {
      return imageKey;
    }
    /// <summary>
    /// Gets or sets the name of the resource that contains the image displayed on an item.
    /// </summary>
    internal void SetImageKey(string value)
    {
      if (value != imageKey)
      {
        // Any non-empty key resets imageIndex to -1, and an empty key leaves the index as it is; a
        // null value would fail at Length once it differs from imageKey.
        if (value.Length > 0)
          imageIndex = -1;
        imageKey = value;
        br();
      }
    }
    // ImageSize.
    internal Size GetImageSize()
    {
      return this.imageSize;
    }
    /// <summary>
    /// Gets or sets the size of the image displayed in the menu item.
    /// </summary>
    internal void SetImageSize(Size value)
    {
      if (this.imageSize.Width != value.Width || this.imageSize.Height != value.Height)
      {
        this.imageSize = value;
        br();
      }
    }
    // ImageAlignment.
    internal InputImageAlignment GetImageAlignment()
    {
      return imageAlignment;
    }
    internal void SetImageAlignment(InputImageAlignment value)
    {
      if (imageAlignment != value)
      {
        imageAlignment = value;
        br();
      }
    }
    // ImageScaling.
    internal InputImageScaling GetImageScaling()
    {
      return imageScaling;
    }
    internal void SetImageScaling(InputImageScaling value)
    {
      if (imageScaling != value)
      {
        imageScaling = value;
        br();
      }
    }
    #endregion
    #endregion
    #region Read-only
    /// <summary>
    /// Returns attached <see cref="InputMenu"/> object.
    /// </summary>
    internal InputMenu GetMenu()
    {
      return (InputMenu)cc();
    }
    internal override bool IsPopupActive()
    {
      // Most by() checks in this class branch on this same value.
      return by();
    }
    #endregion
    #region Create methods used internally

    ///	<summary> 
    ///		Forces to create a new instance of <see cref="MenuItemNavigator"/> element.
    ///	</summary>
    internal override NavigatorBase CreateNavigator()
    {
      // GetDropDownElement and GetNavigator cast a4() and a9() to StackScrollPanel and
      // ItemListPopup, so changing the types made by these factories needs matching changes there.
      return new MenuItemNavigator(this);
    }
    internal override StyleableElement CreateDropDown()
    {
      return new StackScrollPanel(this);
    }
    internal override InputPopupBase CreateInputHandler()
    {
      return new ItemListPopup(this);
    }
    #endregion
    #endregion
    #region Methods
    protected override bool ApplyElementStyle(C1.Framework.PaintArgs args, Framework.Cell cell)
    {
      // Returns true for the six style keys handled here and false for any other key. For button
      // and menu text, the order of checks is a7(), then di(), then c1(), with the disabled
      // variant last. So when di() is true the hot colours win even if c1() is false. For both
      // arrows, the !c1() check comes before di(), so a disabled item never gets the hot arrow
      // colour.
      InputStyle inputStyle = ((StyleSetBuilder)args.f()).GetInputStyle();
      StyleColorSet colors = inputStyle.ColorSet;

      this.a8();
      switch (args.e())
      {
        case "MenuDockPanel":
          {
            // Every state gives MenuDockPanel a border width of 1 on each side; only the border
            // brush and the background brush change.
            args.a(new Framework.BorderWidths(1, 1, 1, 1));
            if (this.a7())
            {
              args.e(colors.GetBrush(StyleColor.ButtonPressedBorder));
              args.a(inputStyle.BrushSet.a(StyleBrush.ButtonPressed));
            }
            else if (di())
            {
              args.e(colors.GetBrush(StyleColor.ButtonHotBorder));
              args.a(inputStyle.BrushSet.a(StyleBrush.ButtonHot));
            }
            else if (c1())
            {
              args.e(colors.GetBrush(StyleColor.ButtonBorder));
              args.a(inputStyle.BrushSet.a(StyleBrush.Button));
            }
            else
            {
              args.e(colors.GetBrush(StyleColor.ButtonDisabledBorder));
              args.a(inputStyle.BrushSet.a(StyleBrush.ButtonDisabled));
            }
          }
          break;
        case "MenuItem":
          {
            // When neither a7() nor di() is true, no brush is set for MenuItem, but the case still
            // returns true.
            if (this.a7())
              args.a(inputStyle.BrushSet.a(StyleBrush.MenuPressed));
            else if (di())
              args.a(inputStyle.BrushSet.a(StyleBrush.MenuHot));
          }
          break;
        case "NormalText":
          {
            if (this.a7())
            {
              args.a(cc().Style.a(colors[StyleColor.ButtonPressedText]));
            }
            else if (di())
            {
              args.a(cc().Style.a(colors[StyleColor.ButtonHotText]));
            }
            else if (c1())
            {
              args.a(cc().Style.a(colors[StyleColor.ButtonText]));
            }
            else
            {
              // The disabled colour is passed straight to args, while every other state passes its
              // colour through cc().Style.a(...) first.
              args.a(colors[StyleColor.ButtonDisabledText]);
            }
          }
          break;
        case "MenuText":
          {
            if (this.a7())
            {
              args.a(cc().Style.a(colors[StyleColor.MenuPressedText]));
            }
            else if (di())
            {
              args.a(cc().Style.a(colors[StyleColor.MenuHotText]));
            }
            else if (c1())
            {
              args.a(cc().Style.a(colors[StyleColor.MenuText]));
            }
            else
            {
              args.a(colors[StyleColor.MenuDisabledText]);
            }
          }
          break;
        case "DropDownArrow":
          // Example: a7() false, c1() false and di() true give DisabledDropDownArrow, because the
          // enabled check comes before the hot check.
          StyleColor dropDownArrowColorIndex = this.a7() ? StyleColor.PressedDropDownArrow : !c1() ? StyleColor.DisabledDropDownArrow : (di() ? StyleColor.HotDropDownArrow : StyleColor.DropDownArrow);
          args.a(inputStyle.GlyphSet.GetColored(StyleGlyph.SmallArrowDown,
            colors[dropDownArrowColorIndex],
            false));
          break;
        case "SubmenuArrowElement":
          var submenuArrowColorIndex = this.a7() ? StyleColor.PressedSubmenuArrow : !c1() ? StyleColor.DisabledSubmenuArrow : (di() ? StyleColor.HotSubmenuArrow : StyleColor.SubmenuArrow);
          // Unlike the drop-down arrow, which passes false, this glyph passes args.i() as its last
          // argument.
          args.a(inputStyle.GlyphSet.GetColored(StyleGlyph.SubmenuArrow,
            colors[submenuArrowColorIndex],
            args.i()));
          break;
        default:
            return false;
      }
      return true;
    }
    internal override void ApplyStyle(StyleSetBuilder colorer)
    {
      // The steps are a one-time setup while cg() is false, then b4(), then the shown image is
      // worked out from image, index and key, then the per-cell styles are set; imageElement is
      // styled last in both branches. The image is worked out before the cb() branch, so the 16x16
      // scaling there acts on the new image and not on the old one.
      if (!cg())
      {
        // ApplyMenuStyle calls ac(false) every time, while this path calls ac(true) and fixes the
        // drop-down cell only when cg() is false.
        this.ac(true);
        dropDownCell.a(Framework.Cell.CellState.Fixed, true);
      }
      b4();
      InputStyle style = colorer.GetInputStyle();
      this.SetCellImage(this.a(this.GetImage(), this.GetImageIndex(),
                            this.GetImageKey()));
      var cs = cc().Style;
      if (cb())
      {
        this.UpdateLayout();	// show all
        // The image is scaled to 16x16, and the image cell gets ToPixelSize(16, 16) just below, so
        // the picture and its cell match.
        this.SetCellImage(InputUtil.ScaleImageTo16x16(
                  this.GetCellImage()));
        this.b(colorer.GetCoreStyle(XCoreStyles.SpreadContents));
        this.a8().b(colorer.GetMenuStyle(XMenuStyles.MenuItem)); // Via InputStyle
        dockPanel.b(colorer.GetCoreStyle(XCoreStyles.SpreadContents));
        imageCell.b(colorer.GetMenuStyle(XMenuStyles.MenuImageCell));
        ((Framework.Cell)imageCell).b(imageCell.dg().b(colorer.ToPixelSize(16, 16)));
        textCell.b(colorer.GetMenuStyle(XMenuStyles.MenuLabelCell));
        dropDownCell.b(colorer.GetMenuStyle(XMenuStyles.SubmenuArrowCell));
        // The arrow cell is sized from the glyph that ApplyElementStyle draws for it: SubmenuArrow
        // in this branch and SmallArrowDown in the other.
        arrowElement.b(colorer.GetMenuStyle(XMenuStyles.SubmenuArrowElement));
        ((Framework.Cell)arrowElement).b(colorer.ToPixelSize(style.GlyphSet.GetSize(StyleGlyph.SubmenuArrow)));
        textElement.b(cs.a(colorer.GetCoreStyle(XCoreStyles.MenuText), false));
      }
      else
      { // InputPanel		
        this.b(cs.a(this, colorer.GetCoreStyle(XCoreStyles.SpreadContents)));
        this.a8().b(colorer.GetCoreStyle(XCoreStyles.SpreadContents));
        dockPanel.b(colorer.GetElementStyle(XElementStyles.MenuDockPanel));
        imageCell.b(colorer.GetElementStyle(XElementStyles.MenuImageCell));
        textCell.b(colorer.GetElementStyle(XElementStyles.MenuTextCell));
        dropDownCell.b(colorer.GetElementStyle(XElementStyles.MenuDropDownCell));
        arrowElement.b(colorer.GetCoreStyle(XCoreStyles.DropDownArrow));
        ((Framework.Cell)arrowElement).b(arrowElement.dg().b(colorer.ToPixelSize(style.GlyphSet.GetSize(StyleGlyph.SmallArrowDown))));
        textElement.b(cs.a(colorer.GetCoreStyle(XCoreStyles.NormalText), false));
  
      }
      // Translate preferences to image.
      imageElement.ApplyStyle(colorer);
    }
    internal override void ApplyMenuStyle(InputPanelTheme.ThemeStyleSet2 styleMap)
    {
      // Follows the same order as ApplyStyle (b4(), working out the image, then the cb() branch),
      // but takes its styles from the given ThemeStyleSet2, and also gives the element the
      // OuterElement core style before branching.
      this.ac(false);

      b4();
      this.SetCellImage(this.a(this.GetImage(), this.GetImageIndex(),
                            this.GetImageKey()));
      var cs = cc().Style;
      this.b(cs.b(styleMap.GetCoreStyle(CoreStyles.OuterElement)));
      if (cb())
      {
        this.UpdateLayout();			// show all

        // Sub-menu panel.
        this.a8().b(styleMap.GetMenuStyle(MenuStyles.ItemInner));
        dockPanel.b(styleMap.GetCoreStyle(CoreStyles.OuterElement));

        // Item image.
        imageCell.b(styleMap.GetMenuStyle(MenuStyles.ItemImageCell));
        ((Framework.Cell)imageCell).b(new Size(25, 24));	// enough to hold 24x24
        // Item text.
        textCell.b(styleMap.GetMenuStyle(MenuStyles.ItemTextCell));
        textElement.b(cs.b(styleMap.GetCoreStyle(CoreStyles.InnerText)));

        // Item right arrow.
        dropDownCell.b(styleMap.GetMenuStyle(MenuStyles.ItemArrowCell));
        Framework.HtmlStyle arrowStyle = styleMap.GetMenuStyle(MenuStyles.ArrowElement);
        arrowElement.b(arrowStyle);
        ((Framework.Cell)arrowElement).b(styleMap.ScaleSize(arrowStyle.avh().Size));
        // 24x24 from style to 16x16 image here.
        this.SetCellImage(InputUtil.ScaleImageTo16x16(this.GetCellImage()));
      }
      else
      { // Panel			
        bj();
        Framework.HtmlStyle cell = styleMap.GetMenuStyle(MenuStyles.DropDownElement);
        this.a8().b(cell);
        dockPanel.b(styleMap.GetMenuStyle(MenuStyles.DockPanel));

        // Image cell.
        imageCell.b(styleMap.GetMenuStyle(MenuStyles.ImageCell));

        // Text cell.
        textCell.b(styleMap.GetMenuStyle(MenuStyles.TextCell));
        textElement.b(cs.a(styleMap, this, false));

        dropDownCell.b(styleMap.GetComboBoxStyle(ComboBoxStyles.DropDownCell));
        // The drop-down cell receives 16 scaled by ScaleLength, so it follows the style map's
        // scaling.
        dropDownCell.n(styleMap.ScaleLength(16));
        
        Framework.HtmlStyle arrowStyle = styleMap.GetMenuStyle(MenuStyles.DropDownArrow);
        arrowElement.b(arrowStyle);
        ((Framework.Cell)arrowElement).b(styleMap.ScaleSize(arrowStyle.avh().Size));
      }
      // Translate preferences to image.
      imageElement.ApplyStyle(styleMap);
    }
    /// <summary>
    /// Update style of item.
    /// </summary>
    internal override void SyncSelection()
    {
      // Only when cg() is false and by() is true is a8().di() passed to at() on this element.
      if (!cg() && by())
        this.at(this.a8().di());
    }
    /// <summary>
    /// Handles element when a mode changes.
    /// </summary>
    protected override void OnStateChangedBase(Framework.Cell.CellState mode)
    {
      // Skipped while the component is initializing. The XOR is true only when di() and the Hot
      // bit of mode differ; for example, di() true with a mode lacking Hot passes true to the
      // image cell's Hot state.
      if (!cg() && by() && !cc().Initializing)
      {
        if (di() ^ ((mode & Framework.Cell.CellState.Hot) == Framework.Cell.CellState.Hot))
          imageCell.a(Framework.Cell.CellState.Hot, di(), false);
      }
    }
    internal override void DrawFocusRectangle(Graphics graphics, C1InputPanel ip)
    {
      // Draws nothing when by() is true. Example: a dock panel 100 wide with a 16-wide drop-down
      // cell gives 84, and Inflate(-2, -2) gives 80. When bp() is true the rectangle first moves
      // 16 to the right, so it starts 18 in from the panel's left edge.
      if (!by())
      {
        Rectangle containerRectangle = ip.d(dockPanel);
        containerRectangle.Width -= dropDownCell.cw();
        if (bp())
          containerRectangle.Offset(dropDownCell.cw(), 0);
        containerRectangle.Inflate(-2, -2);
        System.Windows.Forms.ControlPaint.DrawFocusRectangle(graphics, containerRectangle, Color.Black, Color.White);
      }
    }
    #region Y_EventHandler
    #region Read-only
    /// <summary>
    /// Gets attached <see cref="StackScrollPanel"/> element.
    /// </summary>
    internal StackScrollPanel GetDropDownElement()
    {
      return (StackScrollPanel)a4();
    }
    /// <summary>
    /// Gets created <see cref="ItemListPopup"/> element.
    /// </summary>
    internal ItemListPopup GetNavigator()
    {
      return (ItemListPopup)a9();
    }
    #endregion
    /// <summary>
    /// Handles control when it gets input focus.
    /// </summary>
    public override void OnEnter(EventArgs e)
    {
      // The highlight is set before base.OnEnter; GotFocus is raised unless a9() exists and
      // a9().x() is true, and OnLeave uses the same test for LostFocus.
      this.SetHighlighted(true);
      base.OnEnter(e);
      if (this.a9() == null || !this.a9().x())
        cc().RaiseGotFocus();
    }
    /// <summary>
    /// Handles control when it loses input focus.
    /// </summary>
    public override void OnLeave(EventArgs e)
    {
      this.SetHighlighted(false);
      if (this.a9() == null || !this.a9().x())
        cc().RaiseLostFocus();
    }

    public override bool HandleInputKey(Keys keyData)
    {
      // Return is claimed here without asking the base, and HandleOpenKeys then treats Return as
      // an open key.
      if (keyData == Keys.Return)
        return true;
      return base.HandleInputKey(keyData);
    }

    public override void OnKeyDownHandled(KeyEventArgs e)
    {
      // Subscribers to the component's KeyDown see the key first, and setting Handled there skips
      // HandleOpenKeys; key-up works the same way with HandleOtherKeys, which is empty here but
      // can be overridden.
      cc().RaiseKeyDown(e);
      if(!e.Handled)
        HandleOpenKeys(e);
    }
    public override void OnKeyUpHandled(KeyEventArgs e)
    {
      cc().RaiseKeyUp(e);
      if(!e.Handled)
        HandleOtherKeys(e);
    }
    public override void OnKeyPressHandled(KeyPressEventArgs e)
    {
      cc().RaiseKeyPress(e);
    }
    internal override void RefreshState()
    {
      base.RefreshState();
      df();
    }
    internal override void OnDisplayChanged()
    {
      base.OnDisplayChanged();
      df();
    }
    #endregion
    #region Helper methods
    /// <summary>
    /// Sets whether element is highlighted.
    /// </summary>
    protected virtual void SetHighlighted(bool val)
    {
      // Only while by() is false is the value passed to a8().at().
      if(!by())
        this.a8().at (val);
    }

    protected virtual void HandleOpenKeys(KeyEventArgs e)
    {
      // KeyData compares the whole key combination, so Shift+Return or Ctrl+Space do not match;
      // Alt+Down is checked through KeyCode and Modifiers instead. A match calls a8().e() and
      // marks the event handled.
      if(e.KeyData == Keys.Return
      || e.KeyData == Keys.Space
      || e.KeyData == Keys.F4
      || e.KeyCode == Keys.Down && e.Modifiers == Keys.Alt)
      {
        this.a8().e();
        e.Handled = true;
      }
    }
    protected virtual void HandleOtherKeys(KeyEventArgs e)
    {
    }
    internal override bool IsMnemonicMatch(char charCode)
    {
      // Control.IsMnemonic matches the character after an ampersand in the text, ignoring case,
      // e.g. 'f' for "&File"; cz() and c1() must also be true.
      return cz() && c1() && Control.IsMnemonic(charCode, GetText());
    }
    internal override bool HandleMnemonic(char charCode)
    {
      // Calls the same a8().e() as the open keys and always reports the mnemonic as handled.
      this.a8 ().e();
      return true;
    }
    #endregion
    #endregion
    #endregion
  }

  /// <summary>
  /// Created by MenuItemElement.CreateNavigator; GetMenuItem casts ajf back to MenuItemElement.
  /// </summary>
  internal class MenuItemNavigator : NavigatorBase
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="MenuItemNavigator"/> class.
    /// </summary>
    /// <param name="menuItem"><see cref="MenuItemElement"/> object.</param>
    internal MenuItemNavigator(MenuItemElement menuItem) : base(menuItem)
    {
    }
    #region Public
    #region Y1_Overrides
    internal override void ActivateItem()
    {
      base.ActivateItem();
      // After the base activation, the popup moves to its first entry only when ajf.a7() is true.
      if (ajf.a7())
        this.GetMenuItem().GetNavigator().MoveToFirst();
    }
    #endregion
    #endregion
    #region Internal
    /// <summary>
    /// Gets the <see cref="MenuItemElement"/> object.
    /// </summary>
    internal MenuItemElement GetMenuItem()
    {
      return (MenuItemElement)ajf;
    }
    #endregion
  }
}
