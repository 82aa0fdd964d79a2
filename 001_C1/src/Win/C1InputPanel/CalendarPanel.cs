/*
 * Builds and runs the drop-down month calendar of a date input: a header with year and month
 * arrows around a caption, a row of weekday names, six week rows of day cells and a today strip
 * that shows only when the owner's HasNow is set. BuildCalendar fills the grid from _shownDate,
 * the month on display, which can differ from the owner's SelectedDate after the user scrolls with
 * the arrow buttons or the wheel. Keyboard moves and day clicks write SelectedDate on the owner
 * instead. UpdateToday sets SelectedDate to today, or rebuilds and repaints the grid itself when
 * that date is already selected. ApplyStyle and ApplyCalendarStyle read the dates BuildCalendar
 * stored in the day cells to choose trail, today and focus styles, so they need a build to have
 * run first.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using C1.Framework;

namespace C1.Win.C1InputPanel
{
  /// <summary>
  /// The constructor fixes the row layout: row 0 is the header, row 1 the weekday names, rows 2 to
  /// 7 the weeks and row 8 the today strip. The casts in BuildCalendar and in both style methods
  /// depend on it.
  /// </summary>
  internal class CalendarPanel :
    PanelBase
  {
    //==========================================================================================
    // Constructor

    internal CalendarPanel(SimplePanelOwner owner)
      : base(9, 7)
    {
      _owner = owner;

      ExpandRowCells = true;
      ExpandColumnCells = false;
      ExpandRegion = true;
      TrackMouseOver = true;

      _headerPane = new DockPanel();

      _prevMonth = new MonthArrowButton(this, -1);
      _nextMonth = new MonthArrowButton(this, 1);

      _prevYear = new YearArrowButton(this, -1);
      _nextYear = new YearArrowButton(this, 1);

      _monthCaption = new MonthCaption(this);
      _todayCell = new DragHandlerBase();
      _todayDemo = new TodayPanel(this);

      // Each year arrow is added before the month arrow on the same side, and the caption is added
      // last with Fill so it takes the remaining width.
      _headerPane.AddElement(_prevYear, DockStyle.Left);
      _headerPane.AddElement(_nextYear, DockStyle.Right);
      _headerPane.AddElement(_prevMonth, DockStyle.Left);
      _headerPane.AddElement(_nextMonth, DockStyle.Right);
      _headerPane.AddElement(_monthCaption, DockStyle.Fill);

      _todayCell.Children.Add(_todayDemo);

      _prevMonth.HintText = Localization.Strings.Misc.PreviousMonth;
      _nextMonth.HintText = Localization.Strings.Misc.NextMonth;
      _prevYear.HintText = Localization.Strings.Misc.PreviousYear;
      _nextYear.HintText = Localization.Strings.Misc.NextYear;

      // The header sits in the first cell of row 0 and spans every column, so it covers the whole
      // top row.
      this[0, 0].AddCell(_headerPane);
      this[0, 0].SpanColumns = Columns;

      int iCol, iRow;

      for(iCol = 0; iCol < Columns; iCol++)
      {
        // Captions stay empty here; BuildCalendar writes the weekday names once it knows the
        // culture's first day of week.
        this[1, iCol].AddCell(new LabelCell());
      }

      for(iRow = 2; iRow < 8; iRow++)
      {
        for(iCol = 0; iCol < Columns; iCol++)
        {
          // Each DayCell is wrapped in a DragHandlerBase so that the wrapper can take the cell
          // background and hover or pressed style, while the DayCell inside takes the text style.
          DragHandlerBase wrappercell = new DragHandlerBase();
          wrappercell.Children.Add(new DayCell(this));
          this[iRow, iCol].AddCell(wrappercell);
        }
      }

      // The today strip also spans all columns; the style methods hide it when the owner has no
      // current date.
      this[8, 0].AddCell(_todayCell);
      this[8, 0].SpanColumns = Columns;
    }

    //==========================================================================================
    // Implementation

    internal void UpdateToday()
    {
      DateTime today = DateTime.Now.Date;

      // A different or missing value is handled by assigning SelectedDate and returning, without
      // rebuilding here.
      if (!_owner.HasValue || _owner.SelectedDate != today)
      {
        _owner.SelectedDate = today;
        return;
      }

      // The date is already today, so this branch rebuilds from SelectedDate, which also pulls a
      // month the user scrolled away from back to today's month.
      BuildCalendar(true);

      _owner.XPanel.InvalidateRect();
    }

    internal void BuildCalendar(bool resetDate)
    {
      if (resetDate)
      {
        _shownDate = _owner.SelectedDate;

        // Years outside 2 to 9998 fall back to today. This keeps the walk back to the week start
        // and the 42-day forward fill away from DateTime.MinValue and MaxValue, where AddDays
        // would throw.
        if (_shownDate.Year < 2 || _shownDate.Year > 9998)
        {
          _shownDate = DateTime.Now.Date;
        }
      }

      _monthCaption.UpdateCaption();

      DateTime dt = _shownDate;
      DateTimeFormatInfo dtfi = _owner.DateTimeFormat;

      // The grid always starts from the first of the shown month, whatever its day.
      dt = new DateTime(dt.Year, dt.Month, 1);

      DayOfWeek firstDayOfWeek = dtfi.FirstDayOfWeek;

      // Steps back to the culture's first day of week. For example, with a Sunday start and March
      // 2024 shown, March 1 is a Friday, so dt moves back five days to February 25.
      while (dt.DayOfWeek != firstDayOfWeek)
      {
        dt = dt.AddDays(-1);
      }

      // The same start date is used twice: once for the weekday header labels and once for the day
      // cells.
      DateTime dtSave = dt;

      for (int iCol = 0; iCol < Columns; iCol++)
      {
        LabelCell hc = (LabelCell)this[1, iCol].Cell;

        // The header labels come from the culture's shortest day names, in the order that begins
        // at FirstDayOfWeek.
        hc.Caption = dtfi.GetShortestDayName(dt.DayOfWeek);

        dt = dt.AddDays(1);
      }

      dt = dtSave;

      // Fills the six week rows with consecutive dates. In the March 2024 example the grid runs
      // from February 25 to April 6, so days from the neighbouring months fill the first and last
      // rows.
      for(int iRow = 2; iRow < 8; iRow++)
      {
        for (int iCol = 0; iCol < Columns; iCol++)
        {
          DragHandlerBase wrappercell = (DragHandlerBase)this[iRow, iCol].Cell;

          DayCell dc = (DayCell)wrappercell.Children[0];

          dc.SetDate(dt);

          dt = dt.AddDays(1);
        }
      }
    }

    protected override bool ApplyCellStyle(PaintArgs e, Cell cell)
    {
      // e.Arg is cast to StyleSetBuilder here, so this painting path expects the caller to pass
      // that builder.
      InputStyle style = ((StyleSetBuilder)e.Arg).GetInputStyle();

      StyleColorSet csStyle = style.ColorSet;

      switch(e.ElementId)
      {
        case "Day":
          e.Draw(csStyle[StyleColor.CalendarText]);
          return true;
        case "DayToday":
          e.BorderWidths = new BorderWidths(1, 1, 1, 1);
          e.BorderBrush = csStyle.GetBrush(StyleColor.DayTodayBorder);
          e.Draw(csStyle[StyleColor.CalendarText]);
          return true;
        case "DayTrail":
          e.Draw(csStyle[StyleColor.CalendarTextInactive]);
          return true;
        // Hover and pressed states are read from the wrapper (cell) and its DayCell child
        // (Children[0]). When neither is set, nothing is drawn and the cell keeps its plain
        // background.
        case "DayCell":
          if (cell.Children[0].MouseAttached)
          {
            e.Draw(style.BrushSet.GetSized(StyleBrush.CalendarPressedDay));
          }
          else if (cell.MouseOver)
          {
            e.Draw(style.BrushSet.GetSized(StyleBrush.CalendarHotDay));
          }
          return true;
        // The focused day gets a border only while hovered. When it is neither hovered nor pressed
        // it uses the toggled brush, so the selection stays visible.
        case "DayCellFocused":
          if (cell.Children[0].MouseAttached)
          {
            e.Draw(style.BrushSet.GetSized(StyleBrush.CalendarPressedDay));
          }
          else
          {
            if (cell.MouseOver)
            {
              e.BorderWidths = new BorderWidths(1, 1, 1, 1);
              e.BorderBrush = csStyle.GetBrush(StyleColor.CalendarHotToggledBorder);
              e.Draw(style.BrushSet.GetSized(StyleBrush.CalendarHotDay));
            }
            else
            {
              e.Draw(style.BrushSet.GetSized(StyleBrush.CalendarToggledDay));
            }
          }

          return true;
      }

      // Returning false leaves element ids not listed here to other handling.
      return false;
    }

    internal void ApplyStyle(StyleSetBuilder style)
    {
      this.SetPaintStyle(style.GetCalendarStyle(XCalendarStyles.PaneGrid));

      _headerPane.SetPaintStyle(style.GetCalendarStyle(XCalendarStyles.Header));
      _monthCaption.SetPaintStyle(style.GetCalendarStyle(XCalendarStyles.HeaderText));

      _prevMonth.ApplyStyle(style);
      _nextMonth.ApplyStyle(style);

      _prevYear.ApplyStyle(style);
      _nextYear.ApplyStyle(style);

      for (int iCol = 0; iCol < Columns; iCol++)
      {
        this[1, iCol].Cell.SetPaintStyle(style.GetCalendarStyle(XCalendarStyles.DayHeader));

        // VerticalResizable is set on each column's resizable entry, as ApplyCalendarStyle also
        // does.
        this.ColumnResizables[iCol].VerticalResizable = true;
      }

      // The focus style follows the owner's SelectedDate, while the trail test below compares
      // months with _shownDate, the displayed month.
      DateTime shownDate = _owner.SelectedDate;
      DateTime today = DateTime.Now.Date;

      for(int iRow = 2; iRow < 8; iRow++)
      {
        for (int iCol = 0; iCol < Columns; iCol++)
        {
          DragHandlerBase wrappercell = (DragHandlerBase)this[iRow, iCol].Cell;

          DayCell dc = (DayCell)wrappercell.Children[0];

          DateTime dt = dc.GetDate();

          // Days from the neighbouring months get the trail style first. A trailing day that is
          // today therefore never gets the today style.
          if (dt.Month != _shownDate.Month)
          {
            dc.SetPaintStyle(style.GetCalendarStyle(XCalendarStyles.DayTrail));
          }
          else if (dt == today && _owner.HasNow)
          {
            dc.SetPaintStyle(style.GetCalendarStyle(XCalendarStyles.DayToday));
          }
          else
          {
            dc.SetPaintStyle(style.GetCalendarStyle(XCalendarStyles.Day));
          }

          // The comparison uses the whole DateTime value, so the focus style applies only when
          // SelectedDate equals a cell date exactly.
          if (dt == shownDate)
          {
            wrappercell.SetPaintStyle(style.GetCalendarStyle(XCalendarStyles.DayCellFocused));
          }
          else
          {
            wrappercell.SetPaintStyle(style.GetCalendarStyle(XCalendarStyles.DayCell));
          }
        }
      }

      // The today strip is shown and styled only when the owner reports HasNow; otherwise it is
      // hidden and left unstyled.
      if (_owner.HasNow)
      {
        _todayCell.Visible = true;
        _todayCell.SetPaintStyle(style.GetCalendarStyle(XCalendarStyles.BottomCell));
        _todayDemo.ApplyStyle(style);
      }
      else
      {
        _todayCell.Visible = false;
      }
    }

    internal void ApplyCalendarStyle(InputPanelTheme.ThemeStyleSet2 style)
    {
      this.SetPaintStyle(style.GetCalendarStyle(CalendarStyles.PaneGrid).ToPaintStyle());

      C1InputPanel xpanel = style.Owner;

      if (xpanel != null)
      {
        // Padding is recomputed from the panel font only when the theme style set has an owning
        // panel.
        this.PaintStyle.UpdatePadding(xpanel.Font);
      }

      _headerPane.SetPaintStyle(style.GetCalendarStyle(CalendarStyles.Header));
      _monthCaption.SetPaintStyle(style.GetCalendarStyle(CalendarStyles.MonthCaption));

      _prevMonth.ApplyCalendarStyle(style);
      _nextMonth.ApplyCalendarStyle(style);

      _prevYear.ApplyCalendarStyle(style);
      _nextYear.ApplyCalendarStyle(style);

      for (int iCol = 0; iCol < Columns; iCol++)
      {
        this[1, iCol].Cell.SetPaintStyle(style.GetCalendarStyle(CalendarStyles.DayHeader));

        this.ColumnResizables[iCol].VerticalResizable = true;
      }

      // Same selection of styles as in ApplyStyle, using the theme's CalendarStyles in place of
      // XCalendarStyles.
      DateTime shownDate = _owner.SelectedDate;
      DateTime today = DateTime.Now.Date;

      for(int iRow = 2; iRow < 8; iRow++)
      {
        for (int iCol = 0; iCol < Columns; iCol++)
        {
          DragHandlerBase wrappercell = (DragHandlerBase)this[iRow, iCol].Cell;

          DayCell dc = (DayCell)wrappercell.Children[0];

          DateTime dt = dc.GetDate();

          if (dt.Month != _shownDate.Month)
          {
            dc.SetPaintStyle(style.GetCalendarStyle(CalendarStyles.DayTrail));
          }
          else if (dt == today && _owner.HasNow)
          {
            dc.SetPaintStyle(style.GetCalendarStyle(CalendarStyles.DayToday));
          }
          else
          {
            dc.SetPaintStyle(style.GetCalendarStyle(CalendarStyles.Day));
          }

          if (dt == shownDate)
          {
            wrappercell.SetPaintStyle(style.GetCalendarStyle(CalendarStyles.DayCellFocused));
          }
          else
          {
            wrappercell.SetPaintStyle(style.GetCalendarStyle(CalendarStyles.DayCell));
          }
        }
      }

      if (_owner.HasNow)
      {
        _todayCell.Visible = true;
        _todayCell.SetPaintStyle(style.GetCalendarStyle(CalendarStyles.BottomCell));
        _todayDemo.ApplyCalendarStyle(style);
      }
      else
      {
        _todayCell.Visible = false;
      }
    }

    public override void OnKeyDown(KeyEventArgs e)
    {
      // Arrow keys, the page keys and Home change the owner's SelectedDate through the
      // range-checked helpers. Enter accepts and Escape restores.
      switch(e.KeyData)
      {
        case Keys.Enter:
          _owner.AcceptValue();
          break;

        case Keys.Escape:
          _owner.Restore();
          break;

        case Keys.Left:
          // Under RightToLeftLayout the columns run right to left, so the horizontal keys swap
          // direction and Left still moves to the visually left cell.
          ScrollHandler(RightToLeftLayout ? 1 : -1);
          break;

        case Keys.Right:
          ScrollHandler(RightToLeftLayout ? -1 : 1);
          break;

        case Keys.Up:
          // Up and Down move by 7 days, one week row.
          ScrollHandler(-7);
          break;

        case Keys.Down:
          ScrollHandler(7);
          break;

        // PageUp and PageDown change the selected date by a month. With Control held, the combined
        // key data changes it by a year.
        case Keys.PageUp:
          MonthRange(-1);
          break;

        case Keys.PageDown:
          MonthRange(1);
          break;

        case Keys.Control | Keys.PageUp:
          YearRange(-1);
          break;

        case Keys.Control | Keys.PageDown:
          YearRange(1);
          break;

        case Keys.Home:
          UpdateToday();
          break;

        // Other keys return early, so e.Handled stays unset and the key can be handled elsewhere.
        default:
          return;
      }

      e.Handled = true;
    }

    public override bool OnMouseWheel(MouseEventArgs e)
    {
      // Only a wheel with no modifiers or with Control alone scrolls. Any other modifier mix does
      // nothing, but true is still returned.
      Keys modifier = Control.ModifierKeys;

      if (modifier == Keys.None)
      {
        // A negative delta moves forward: it shows the next month, or the next year with Control.
        // Only the displayed month changes, not SelectedDate.
        ScrollMonth((e.Delta < 0) ? 1 : - 1, false);
      }
      else if (modifier == Keys.Control)
      {
        ScrollMonth((e.Delta < 0) ? 1 : - 1, true);
      }

      return true;
    }

    DateTime ShownDate
    {
      get
      {
        return _shownDate;
      }
      set
      {
        _shownDate = value;
      }
    }

    SimplePanelOwner Owner
    {
      get
      {
        return _owner;
      }
    }

    /// <summary>
    /// Unlike the keyboard helpers, this changes only _shownDate, so browsing months leaves the
    /// selection alone. BuildCalendar(false) keeps that shown date instead of resetting it from
    /// SelectedDate.
    /// </summary>
    void ScrollMonth(int nDelta, bool years)
    {
      if (InDateRange(_shownDate, nDelta))
      {
        _shownDate = years ? _shownDate.AddYears(nDelta) : _shownDate.AddMonths(nDelta);

        BuildCalendar(false);

        _owner.XPanel.InvalidateRect();
      }
    }

    /// <summary>
    /// YearRange, MonthRange and ScrollHandler all start from SelectedDate and write the moved date
    /// back only when InDateRange allows the step.
    /// </summary>
    void YearRange(int nDelta)
    {
      DateTime dt = _owner.SelectedDate;

      if (InDateRange(dt, nDelta))
      {
        _owner.SelectedDate = dt.AddYears(nDelta);
      }
    }

    void MonthRange(int nDelta)
    {
      DateTime dt = _owner.SelectedDate;

      if (InDateRange(dt, nDelta))
      {
        _owner.SelectedDate = dt.AddMonths(nDelta);
      }
    }

    void ScrollHandler(int nDelta)
    {
      DateTime dt = _owner.SelectedDate;

      if (InDateRange(dt, nDelta))
      {
        _owner.SelectedDate = dt.AddDays(nDelta);
      }
    }

    /// <summary>
    /// Only the year and the sign of the step are checked, not its size. For example, a year of
    /// 9998 with nDelta 1 gives false, year 2 with nDelta -7 gives false, and nDelta 0 always gives
    /// true.
    /// </summary>
    static bool InDateRange(DateTime dt, int nDelta)
    {
      int nYear = dt.Year;
      bool fRet = true;

      if (nDelta < 0)
      {
        fRet = (nYear > 2);
      }
      else if (nDelta > 0)
      {
        fRet = (nYear < 9998);
      }

      return fRet;
    }

    //==========================================================================================
    // Data

    SimplePanelOwner _owner;
    DockPanel _headerPane;
    MonthCaption _monthCaption;
    MonthArrowButton _prevMonth;
    MonthArrowButton _nextMonth;
    YearArrowButton _prevYear;
    YearArrowButton _nextYear;
    DragHandlerBase _todayCell;
    TodayPanel _todayDemo;
    /// <summary>
    /// The date whose month is on display. It is set from SelectedDate on a reset build and moved
    /// by ScrollMonth.
    /// </summary>
    DateTime _shownDate;

    /// <summary>
    /// Header button that moves the displayed month by _nDelta. The sign of _nDelta picks the
    /// previous or next glyph and style.
    /// </summary>
    class MonthArrowButton :
      ButtonCell
    {
      internal MonthArrowButton(CalendarPanel owner, int nDelta)
      {
        _owner = owner;

        _nDelta = nDelta;
        _toggle = new Cell();

        this.Children.Add(_toggle);
      }

      protected override bool ApplyGlyphStyle(PaintArgs e, Cell cell)
      {
        InputStyle style = ((StyleSetBuilder)e.Arg).GetInputStyle();
        StyleColor sc;

        switch(e.ElementId)
        {
          case "PrevNextArrow":
            // The glyph colour shows the button state: pressed while the mouse is attached, hot
            // while hovered, plain otherwise.
            if (MouseAttached)
            {
              sc = StyleColor.CalendarArrowGlyphPressed;
            }
            else if (MouseOver)
            {
              sc = StyleColor.CalendarArrowGlyphHot;
            }
            else
            {
              sc = StyleColor.CalendarArrowGlyph;
            }

            e.Draw(style.GlyphSet.GetColored(
              _nDelta < 0 ? StyleGlyph.PrevMonthArrow : StyleGlyph.NextMonthArrow, 
              style.ColorSet[sc], e.BackColor));

            return true;
        }

        return false;
      }

      internal void ApplyStyle(StyleSetBuilder style)
      {
        InputStyle s = style.GetInputStyle();

        Size sz;

        if (_nDelta < 0)
        {
          this.SetPaintStyle(style.GetCalendarStyle(XCalendarStyles.PrevButton));
          sz = s.GlyphSet.GetSize(StyleGlyph.PrevMonthArrow);
        }
        else
        {
          this.SetPaintStyle(style.GetCalendarStyle(XCalendarStyles.NextButton));
          sz = s.GlyphSet.GetSize(StyleGlyph.NextMonthArrow);
        }

        sz = style.ToPixelSize(sz);

        // The button's content size is the glyph size, converted to pixels, combined by
        // CalculateUnion with the button's paint style.
        this.DesiredContentSize = PaintStyle.CalculateUnion(sz);

        _toggle.SetPaintStyle(style.GetCalendarStyle(XCalendarStyles.PrevNextArrow));
        _toggle.DesiredContentSize = sz;
      }

      internal void ApplyCalendarStyle(InputPanelTheme.ThemeStyleSet2 style)
      {
        this.SetPaintStyle(style.GetCoreStyle(CoreStyles.ImageCell));
        // With a theme, the button size is a scaled fixed size, and the inner cell takes the size
        // of its theme image.
        this.DesiredContentSize = style.ScaleSize(16, 13);

        if (_nDelta < 0)
        {
          _toggle.SetPaintStyle(style.GetCalendarStyle(CalendarStyles.PrevMonth));
        }
        else
        {
          _toggle.SetPaintStyle(style.GetCalendarStyle(CalendarStyles.NextMonth));
        }

        _toggle.DesiredContentSize = style.ScaleSize(_toggle.PaintStyle.Image.Size);
      }

      protected override void OnClick()
      {
        // Month buttons call ScrollMonth with years false, so the month changes by _nDelta while
        // the selected date stays the same.
        _owner.ScrollMonth(_nDelta, false);
      }

      protected override void OnStateChanged(CellState state)
      {
        // The inner glyph cell's highlight is set to the current MouseOver only when the Mouse
        // flag in the incoming state disagrees with it.
        if (MouseOver ^ ((state & CellState.Mouse) == CellState.Mouse))
        {
          _toggle.Highlighted = MouseOver;
        }
      }
  
      CalendarPanel _owner;
      Cell _toggle;
      int _nDelta;
    }

    /// <summary>
    /// Same structure as MonthArrowButton, but it uses the year glyphs and theme styles and scrolls
    /// by whole years.
    /// </summary>
    class YearArrowButton :
      ButtonCell
    {
      internal YearArrowButton(CalendarPanel owner, int nDelta)
      {
        _owner = owner;

        _nDelta = nDelta;
        _toggle = new Cell();

        this.Children.Add(_toggle);
      }

      protected override bool ApplyGlyphStyle(PaintArgs e, Cell cell)
      {
        InputStyle style = ((StyleSetBuilder)e.Arg).GetInputStyle();
        StyleColor sc;

        switch(e.ElementId)
        {
          case "PrevNextArrow":
            if (MouseAttached)
            {
              sc = StyleColor.CalendarArrowGlyphPressed;
            }
            else if (MouseOver)
            {
              sc = StyleColor.CalendarArrowGlyphHot;
            }
            else
            {
              sc = StyleColor.CalendarArrowGlyph;
            }

            e.Draw(style.GlyphSet.GetColored(
              _nDelta < 0 ? StyleGlyph.PrevYearArrow : StyleGlyph.NextYearArrow, 
              style.ColorSet[sc], e.BackColor));

            return true;
        }

        return false;
      }

      internal void ApplyStyle(StyleSetBuilder style)
      {
        InputStyle s = style.GetInputStyle();

        Size sz;

        if (_nDelta < 0)
        {
          this.SetPaintStyle(style.GetCalendarStyle(XCalendarStyles.PrevButton));
          sz = s.GlyphSet.GetSize(StyleGlyph.PrevYearArrow);
        }
        else
        {
          this.SetPaintStyle(style.GetCalendarStyle(XCalendarStyles.NextButton));
          sz = s.GlyphSet.GetSize(StyleGlyph.NextYearArrow);
        }

        sz = style.ToPixelSize(sz);

        this.DesiredContentSize = PaintStyle.CalculateUnion(sz);

        _toggle.SetPaintStyle(style.GetCalendarStyle(XCalendarStyles.PrevNextArrow));
        _toggle.DesiredContentSize = sz;
      }

      internal void ApplyCalendarStyle(InputPanelTheme.ThemeStyleSet2 style)
      {
        this.SetPaintStyle(style.GetCoreStyle(CoreStyles.ImageCell));
        this.DesiredContentSize = style.ScaleSize(19, 13);

        if (_nDelta < 0)
        {
          _toggle.SetPaintStyle(style.GetCalendarStyle(CalendarStyles.PrevYear));
        }
        else
        {
          _toggle.SetPaintStyle(style.GetCalendarStyle(CalendarStyles.NextYear));
        }

        _toggle.DesiredContentSize = style.ScaleSize(_toggle.PaintStyle.Image.Size);
      }

      protected override void OnClick()
      {
        // Passing years true makes ScrollMonth call AddYears, so the same month is shown one year
        // earlier or later.
        _owner.ScrollMonth(_nDelta, true);
      }

      protected override void OnStateChanged(CellState state)
      {
        if (MouseOver ^ ((state & CellState.Mouse) == CellState.Mouse))
        {
          _toggle.Highlighted = MouseOver;
        }
      }
  
      CalendarPanel _owner;
      Cell _toggle;
      int _nDelta;
    }

    class MonthCaption :
      LabelCell
    {
      internal MonthCaption(CalendarPanel owner)
      {
        _owner = owner;
      }

      internal void UpdateCaption()
      {
        // The standard "Y" pattern formats the displayed month as a year-month string using the
        // owner's DateTimeFormat, for example "March 2024" in en-US.
        this.Caption = _owner.ShownDate.ToString(
          "Y", _owner.Owner.DateTimeFormat);
      }
  
      CalendarPanel _owner;
    }

    /// <summary>
    /// Day cell that keeps the date BuildCalendar assigned and shows its day number as the caption.
    /// </summary>
    internal class DayCell :
      ClickableCell
    {
      CalendarPanel _owner;
      DateTime _date;

      public DayCell(CalendarPanel owner)
      {
        _owner = owner;

        ExpandRegion = true;
        TrackMouseOver = false;
      }

      public DateTime GetDate()
      {
        return _date;
      }

      public void SetDate(DateTime date)
      {
        this.Caption = date.Day;
        _date = date;
      }

      public override void OnMouseUp(MouseEventArgs e)
      {
        // Only the left button selects a day. Clearing MouseAttached ends the pressed look that
        // ApplyCellStyle draws for the wrapper.
        if (e.Button == MouseButtons.Left)
        {
          MouseAttached = false;

          DateTime date = this.GetDate();

          // A click is accepted when the year is strictly between 2 and 9998, or when the date
          // lies in the displayed month. The date then becomes SelectedDate and the owner's
          // AcceptValue is called.
          if ((date.Year > 2 && date.Year < 9998) || date.Month == _owner._shownDate.Month)
          {
            SimplePanelOwner pp = _owner.Owner;

            pp.SelectedDate = date;
            pp.AcceptValue();
          }
        }
      }
    }

    /// <summary>
    /// Bottom strip with a small sample cell styled as today and a label that reads today's date.
    /// Clicking it runs UpdateToday.
    /// </summary>
    class TodayPanel :
      DecoratedCell
    {
      CalendarPanel _owner;
      DragHandlerBase _arrow;
      LabelCell _text;

      internal TodayPanel(CalendarPanel owner)
      {
        _owner = owner;
        _arrow = new DragHandlerBase();
        _text = new LabelCell();

        this.Children.Add(_arrow);
        this.Children.Add(_text);
      }

      /// <summary>
      /// Only the DayToday element is handled here, and only its one-pixel border is set. The fill
      /// is left to the style assigned in ApplyStyle.
      /// </summary>
      protected override bool ApplyTodayStyle(PaintArgs e, Cell cell)
      {
        InputStyle style = ((StyleSetBuilder)e.Arg).GetInputStyle();

        StyleColorSet csStyle = style.ColorSet;

        switch(e.ElementId)
        {
          case "DayToday":
            e.BorderWidths = new BorderWidths(1, 1, 1, 1);
            e.BorderBrush = csStyle.GetBrush(StyleColor.DayTodayBorder);
            return true;
        }

        return false;
      }

      internal void ApplyStyle(StyleSetBuilder style)
      {
        this.SetPaintStyle(style.GetCalendarStyle(XCalendarStyles.TodayDemo));
        _arrow.SetPaintStyle(style.GetCalendarStyle(XCalendarStyles.DayToday));
        _arrow.DesiredContentSize = style.ToPixelSize(24, 15);

        _text.SetPaintStyle(style.GetCalendarStyle(XCalendarStyles.TodayDemoText));

        // An empty DateFormat falls back to the culture's short date pattern; otherwise today is
        // formatted with the owner's pattern before being inserted into the localized TodayX text.
        string dateFormat = _owner.Owner.DateFormat;
        DateTime today = DateTime.Now.Date;
        dateFormat = (dateFormat.Length == 0) ? today.ToShortDateString() : today.ToString(dateFormat);

        _text.Caption = string.Format(Localization.Strings.Misc.TodayX, dateFormat);
      }

      internal void ApplyCalendarStyle(InputPanelTheme.ThemeStyleSet2 style)
      {
        this.SetPaintStyle(style.GetCalendarStyle(CalendarStyles.TodayDemo));
        _arrow.SetPaintStyle(style.GetCalendarStyle(CalendarStyles.DayToday));
        _arrow.DesiredContentSize = style.ScaleSize(24, 15);

        // Styled themes use the inner text style for the label, and the others use the outer text
        // style.
        if (style.Theme.IsStyled)
        {
          _text.SetPaintStyle(style.GetCoreStyle(CoreStyles.InnerText));
        }
        else
        {
          _text.SetPaintStyle(style.GetCoreStyle(CoreStyles.OuterText));
        }

        string dateFormat = _owner.Owner.DateFormat;
        DateTime today = DateTime.Now.Date;
        dateFormat = (dateFormat.Length == 0) ? today.ToShortDateString() : today.ToString(dateFormat);

        _text.Caption = string.Format(Localization.Strings.Misc.TodayX, dateFormat);
      }

      /// <summary>
      /// Clicking the strip selects today's date through UpdateToday.
      /// </summary>
      protected override void OnClick()
      {
        _owner.UpdateToday();
      }
    }
  }
}
