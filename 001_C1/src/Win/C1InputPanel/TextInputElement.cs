/*
 * Wraps a private MaskedTextBox subclass as an element owned by a MaskedTextBoxElement.
 * UpdateStyle keeps the box's read-only flag, colours, font, direction and alignment in step with
 * the owner and the element's style. The constructor hides the box and turns off its border,
 * margin, tab stop and auto-size; Draw measures a fixed sample string to size the element. The box
 * finds its element through Tag and hands key events back to it, and passes the messages
 * WmContextMenu handles to the owning C1InputPanel. When the hot state changes, the owner's
 * UpdateStyle runs.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace C1.Win.C1InputPanel
{
  internal class TextInputElement : C1.Framework.ap
  {
    /// <summary>
    /// Encapsulated <see cref="MaskedTextBoxElement"/> object.
    /// </summary>
    private MaskedTextBoxElement ownerElement;
    /// <summary>
    /// Indicates if editor is readonly.
    /// </summary>
    private bool readOnly;
    /// <summary>
    /// Draw measures this fixed string, so the measured size does not depend on the text currently
    /// in the box.
    /// </summary>
    static readonly string SampleText = "00000000";

    ///<summary>
    /// Initializes a new instance of the <see cref="TextInputElement"/> class.
    ///</summary>
    /// <param name="owner"><see cref="MaskedTextBoxElement"/> object.</param>
    public TextInputElement(MaskedTextBoxElement owner) : base(null, new InputMaskedTextBox2())
    {
      // AutoSize off lets the box's height be set freely instead of following its font; TabStop
      // off keeps it out of the form's tab order, so tabbing is left to IsInputKey and the panel.
      ownerElement = owner;

      a2(true);
      GetTextBox().Visible = false;
      GetTextBox().AcceptsTab = false;
      GetTextBox().AutoSize = false;
      GetTextBox().BorderStyle = BorderStyle.None;
      GetTextBox().Margin = Padding.Empty;
      GetTextBox().TabStop = false;
    }
    /// <summary>
    /// Gets corresponding <see cref="MaskedTextBoxElement"/>.
    /// </summary>
    internal MaskedTextBoxElement GetOwner()
    {
      return ownerElement;
    }
    #region Controls
    #region MaskedTextBox
    /// <summary>
    /// Returns attached <see cref="MaskedTextBox"/> object.
    /// </summary>
    internal MaskedTextBox GetTextBox()
    {
      return (MaskedTextBox)p();
    }
    #endregion
    #endregion
    #region Public Members
    /// <summary>
    /// Gets/sets whether mask box is read-only.
    /// </summary>
    internal bool IsReadOnly()
    {
      return readOnly;
    }
    internal void SetReadOnly(bool value)
    {
      // The flag is always stored, but the box is changed only when there is no owner or the
      // owner's c1() is true; UpdateStyle later sets ReadOnly from !c1() || readOnly.
      if (readOnly != value)
      {
        readOnly = value;
        if (ownerElement == null || ownerElement.c1())
          GetTextBox().ReadOnly = value;
      }
    }

    /// <summary>
    /// Selects all the text in the control.
    /// </summary>
    internal void SelectAllText()
    {
      GetTextBox().SelectAll();
    }

    /// <summary>
    /// Focus (set input focus) to the mask box.
    /// </summary>
    internal void FocusAndSelectAll()
    {
      GetTextBox().Focus();
      GetTextBox().SelectAll();
    }
    #region Forwarded Methods
    #region Y_Draw
    public override void Draw(Graphics graphics)
    {
      // Nothing happens unless @do() is true; the size is measured only when c5() also holds, and
      // it goes through schemeIntrnl.a before being applied, while ay(false) runs either way.
      if (@do())
      {
        if (c5())
        {
          Framework.HtmlStyle schemeIntrnl = da();
          Rectangle controlSizeToSet = Rectangle.Empty;
          controlSizeToSet.Size = schemeIntrnl.a(this, graphics, SampleText, -1);
          controlSizeToSet = schemeIntrnl.a(controlSizeToSet);
          ((Framework.Cell)this).c(controlSizeToSet.Size);
        }
        ay(false);
      }
    }
    #endregion
    #region A_10_Create
    public override void RefreshFocus()
    {
      // The parent is recorded before the base call, so Focus is given only when that call has
      // just attached the box to a parent and the owner's c0() is true.
      bool isParent = !(GetTextBox().Parent == null);
      base.RefreshFocus();
      if (ownerElement.c0() && !isParent && GetTextBox().Parent != null)
        GetTextBox().Focus();
    }

    #endregion
    #region Y_SyncronizeStyle
    /// <summary>
    /// Synchronizes control state and style with the owner element.
    /// </summary>
    public override void UpdateStyle()
    {
      MaskedTextBox control = GetTextBox();
      if (ownerElement != null && control != null)
      {
        bool isEnabled = ownerElement.c1();
        // Runs only when the owner's c1() is false while the box holds focus; focus is moved to
        // the panel, and HandleElementFocus gets its earlier value back afterwards.
        if (!isEnabled && control.Focused)
        {
          C1InputPanel inputPanel = ownerElement.cc().InputPanel;
          if (inputPanel != null)
          {
            inputPanel.f((Framework.Cell)null);
            // we want to make sure that when we explicitly attempt to take focus
            // by calling ip.Focus() that we take it even though 
            // HandleElementFocus is false
            bool handleElementFocus = inputPanel.HandleElementFocus;
            inputPanel.HandleElementFocus = false;
            inputPanel.Focus();
            inputPanel.HandleElementFocus = handleElementFocus;
          }
        }
        // Example: c1() true and readOnly false give an editable box; either c1() false or
        // readOnly true makes it read-only.
        control.ReadOnly = !isEnabled || readOnly;
        // Color.FromArgb(255, ...) keeps the RGB of the style colour and makes it fully opaque.
        control.ForeColor = Color.FromArgb(255, Framework.HtmlStyle.b(this));
        control.BackColor = Color.FromArgb(255, Framework.HtmlStyle.a(this));
        control.RightToLeft = db() ? RightToLeft.Yes : RightToLeft.No;
        if (!o())
        {
          c(true);
          control.Font = Framework.HtmlStyle.d(this);
          c(false);
        }
        // Center maps to Center and Far maps to Right; every other arrange mode gives Left.
        switch (da().ag())
        {
          case Framework.ArrangeMode.Center:
            control.TextAlign = HorizontalAlignment.Center;
            break;
          case Framework.ArrangeMode.Far:
            control.TextAlign = HorizontalAlignment.Right;
            break;
          default:
            control.TextAlign = HorizontalAlignment.Left;
            break;
        }
      }
    }
    #endregion
    #region S_0_0_HandleGotFocus
    public override void HandleEnter(EventArgs e)
    {
      // df() runs only when di() is false, a(Hot, true) returns true and dg() and dg().al() are
      // non-null; the base handler runs after that.
      if (!di() && a(Framework.Cell.CellState.Hot, true) && dg() != null && dg().al() != null)
        df();
      base.HandleEnter(e);
    }
    #endregion
    #region S_0_1_HandleLostFocus
    public override void HandleLeave(EventArgs e)
    {
      bool value;
      // Passes false to both az() and at().
      az(value = false);
      at(value);
    }
    #endregion
    #region A_7_HandleMouseEnter
    public override void HandleFocusGained(EventArgs e)
    {
      at(true);
    }
    #endregion
    #region A_8_HandleMouseLeave
    public override void HandleFocusLost(EventArgs e)
    {
      at(false);
    }
    #endregion

    #endregion
    #endregion
    #region Protected Members
    #region Y_HandleModeChanged
    protected override void OnStateChanged(Framework.Cell.CellState state)
    {
      base.OnStateChanged(state);
      // The same XOR test as MenuItemElement.OnStateChangedBase: the owner restyles only when di()
      // and the Hot bit of state differ.
      if (di() ^ ((state & Framework.Cell.CellState.Hot) == Framework.Cell.CellState.Hot))
        ownerElement.UpdateStyle();
    }
    #endregion
    #region Nested classes
    #region MaskedKeyTextBox
    /// <summary>
    /// Overridden masked text box that handles keyboard input and the context menu.
    /// </summary>
    private class InputMaskedTextBox2 : System.Windows.Forms.MaskedTextBox
    {
      protected override bool IsInputKey(Keys keyData)
      {
        // When the parent is an XView with HandleElementFocus on, the view decides on Tab,
        // Shift+Tab, Return and Escape; any other key, or any key without such a parent, gets the
        // MaskedTextBox default.
        C1.Framework.XView ip = this.Parent as C1.Framework.XView;
        if (ip != null && ip.HandleElementFocus)
        {
          switch(keyData)
          {
            case Keys.Tab:
            case Keys.Return:
            case Keys.Escape:
            case Keys.Tab | Keys.Shift:
              return ip.IsInputKey(this, keyData);
          }
        }
        return base.IsInputKey (keyData);
      }
      protected override void OnKeyDown(KeyEventArgs e)
      {
        // The key goes to the element in Tag before the base handler; Tab and Shift+Tab get
        // SuppressKeyPress, so no KeyPress follows for them.
        TextInputElement maskedElement = this.Tag as TextInputElement;
        if (maskedElement != null)
        {
          maskedElement.a(e);
        }
        if (e.KeyData == Keys.Tab || e.KeyData == (Keys.Tab | Keys.Shift))
          e.SuppressKeyPress = true;
        base.OnKeyDown(e);
      }
      protected override void OnKeyPress(KeyPressEventArgs e)
      {
        TextInputElement maskedElement = this.Tag as TextInputElement;
        if (maskedElement != null)
        {
          maskedElement.a(e);
        }
        base.OnKeyPress(e);
      }
      protected override void OnKeyUp(KeyEventArgs e)
      {
        TextInputElement maskedElement = this.Tag as TextInputElement;
        if (maskedElement != null)
        {
          maskedElement.b(e);
        }
        base.OnKeyUp(e);
      }
      #region WndProc override
      [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
      protected override void WndProc(ref Message m)
      {
        // For message 0x7B the default handling is skipped only when WmContextMenu returns true;
        // every other message, or a false result, reaches base.WndProc.
        if (m.Msg != 0x7B || !WmContextMenu(unchecked((uint)m.LParam.ToInt64())))
        {
          base.WndProc(ref m);
        }
      }
      private bool WmContextMenu(uint l)
      {
        // The low and high 16 bits of the value are read as signed shorts, so a low word of 0xFFF6
        // gives -10 and not 65526. Returns false, leaving default handling in place, when Tag
        // holds no element or the component has no panel; otherwise inputPanel.a decides.
        TextInputElement maskedElement = this.Tag as TextInputElement;
        if (maskedElement != null)
        {
          InputComponent component = maskedElement.GetOwner().cc();
          C1InputPanel inputPanel = component.InputPanel;
          if (inputPanel != null)
          {
            short num = unchecked((short)(((uint)l) & 0xFFFF));
            short num2 = unchecked((short)(((uint)l) >> 0x10));
            return inputPanel.a(component, num, num2);
          }
        }
        return false;
      }
      #endregion
    }
    #endregion
    #endregion
    #endregion
  }
}
