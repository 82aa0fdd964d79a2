/*
 * Edits the saved table layout of each report page that has a profile. The layout is a grid of up
 * to five rows by three columns of ItemProfileUC cells, plus the row count, column count and first
 * column width; the "RENDEROPTRESULTS" page also stores a bar graph position. Picking a page in
 * cmbxPages maps its translated name back to its tag through _dictPages, reads the table size from
 * ConfigRead and has every cell load its own slot. The row and column combos then show or collapse
 * cells. Any edit sets _optionChanged, which the page drop-down checks before letting the user
 * switch pages. Saving writes each visible, enabled cell, hides the columns not placed, stores the
 * graph position and the table size, and then clears the flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;

using DorraLor.FpReport.Config;
using DorraLor.FpReport.Utilities;

namespace DorraLor.FpReport.Wpf.VisualSettings
{
  /// <summary>
  /// Interaction logic for VisualProfileManager.xaml
  /// </summary>
  public partial class VisualProfileManager : Window
  {
    /// <summary>
    /// Dirty flag. It is set by OnCellModify, and cleared only by a successful save or when the
    /// user agrees to switch pages without saving.
    /// </summary>
    private bool _optionChanged = false;
    /// <summary>
    /// Maps each page tag to its translated name, which is the text shown in cmbxPages.
    /// cmbxPages_SelectionChanged searches it in reverse, so if two tags share one translation the
    /// first key found wins.
    /// </summary>
    private Dictionary<string, string> _dictPages = new Dictionary<string, string>();
    /// <summary>
    /// Tag of the page being edited. It stays empty until a page is selected, and it is passed to
    /// every LoadColumn and SaveColumn call and to the ConfigRead reads and writes.
    /// </summary>
    private string _currentPage = string.Empty;

    #region Costructor

    /// <summary>
    /// Constructor.
    /// </summary>
    public VisualProfileManager()
    {
      // Any exception here stops the rest of the setup. Later labels, handlers or the page list
      // may then be missing while the window still opens.
      try
      {
        // Must run first, because the named controls used below are created by it.
        InitializeComponent();
        
        // The translation tags are looked up through ConfigRead, so the labels follow the
        // configured language.
        this.Title = ConfigRead.TranslateTagName("TABLE_PROFILE_MANAGER");
        this.lblCols.Content = ConfigRead.TranslateTagName("COLUMNS");
        this.lblInstructionSave.Content = ConfigRead.TranslateTagName("SAVE_INSTRUCTIONS");
        this.lblPages.Content = ConfigRead.TranslateTagName("PAGES");
        this.lblRows.Content = ConfigRead.TranslateTagName("ROWS");
        this.btnExit.Content = ConfigRead.TranslateTagName("ESCI");
        this.btnSavePage.Content = ConfigRead.TranslateTagName("SAVE_PAGE");
        this.lblFirstColW.Content = ConfigRead.TranslateTagName("DXF_COL_WIDTH");
        this.lblGraphBarCol.Content = ConfigRead.TranslateTagName("COLUMN");
        this.lblGraphBarRow.Content = ConfigRead.TranslateTagName("ROWS");
        this.txtGraph.Text = ConfigRead.TranslateTagName("OPTBARIMAGE");

        //comandi
        this.itemProfUC_0_0.ModifiedValueEvent += new EventHandler(OnCellModify);
        this.itemProfUC_1_0.ModifiedValueEvent += new EventHandler(OnCellModify);
        this.itemProfUC_2_0.ModifiedValueEvent += new EventHandler(OnCellModify);
        this.itemProfUC_3_0.ModifiedValueEvent += new EventHandler(OnCellModify);

        this.itemProfUC_0_1.ModifiedValueEvent += new EventHandler(OnCellModify);
        this.itemProfUC_1_1.ModifiedValueEvent += new EventHandler(OnCellModify);
        this.itemProfUC_2_1.ModifiedValueEvent += new EventHandler(OnCellModify);
        this.itemProfUC_3_1.ModifiedValueEvent += new EventHandler(OnCellModify);

        this.itemProfUC_0_2.ModifiedValueEvent += new EventHandler(OnCellModify);
        this.itemProfUC_1_2.ModifiedValueEvent += new EventHandler(OnCellModify);
        this.itemProfUC_2_2.ModifiedValueEvent += new EventHandler(OnCellModify);
        this.itemProfUC_3_2.ModifiedValueEvent += new EventHandler(OnCellModify);

        // The fifth-row cells are subscribed as well, so all fifteen cells report value changes to
        // OnCellModify.
        this.itemProfUC_4_0.ModifiedValueEvent += new EventHandler(OnCellModify);
        this.itemProfUC_4_1.ModifiedValueEvent += new EventHandler(OnCellModify);
        this.itemProfUC_4_2.ModifiedValueEvent += new EventHandler(OnCellModify);

        // comandi per lo span delle colonne
        this.itemProfUC_0_0.SpanColEvent += new ItemProfileUC.SpanColEventHandler(OnCellSpanCol);
        this.itemProfUC_1_0.SpanColEvent += new ItemProfileUC.SpanColEventHandler(OnCellSpanCol);
        this.itemProfUC_2_0.SpanColEvent += new ItemProfileUC.SpanColEventHandler(OnCellSpanCol);
        this.itemProfUC_3_0.SpanColEvent += new ItemProfileUC.SpanColEventHandler(OnCellSpanCol);

        this.itemProfUC_0_1.SpanColEvent += new ItemProfileUC.SpanColEventHandler(OnCellSpanCol);
        this.itemProfUC_1_1.SpanColEvent += new ItemProfileUC.SpanColEventHandler(OnCellSpanCol);
        this.itemProfUC_2_1.SpanColEvent += new ItemProfileUC.SpanColEventHandler(OnCellSpanCol);
        this.itemProfUC_3_1.SpanColEvent += new ItemProfileUC.SpanColEventHandler(OnCellSpanCol);

        this.itemProfUC_0_2.SpanColEvent += new ItemProfileUC.SpanColEventHandler(OnCellSpanCol);
        this.itemProfUC_1_2.SpanColEvent += new ItemProfileUC.SpanColEventHandler(OnCellSpanCol);
        this.itemProfUC_2_2.SpanColEvent += new ItemProfileUC.SpanColEventHandler(OnCellSpanCol);
        this.itemProfUC_3_2.SpanColEvent += new ItemProfileUC.SpanColEventHandler(OnCellSpanCol);

        // All fifteen cells route their span checkbox to OnCellSpanCol, which adjusts the cells to
        // their right in the same row.
        this.itemProfUC_4_0.SpanColEvent += new ItemProfileUC.SpanColEventHandler(OnCellSpanCol);
        this.itemProfUC_4_1.SpanColEvent += new ItemProfileUC.SpanColEventHandler(OnCellSpanCol);
        this.itemProfUC_4_2.SpanColEvent += new ItemProfileUC.SpanColEventHandler(OnCellSpanCol);

        // LoadPages fills and selects the page combo, and LoadGraphBarCombos then preselects the
        // graph row and column from the stored position.
        LoadPages();
        LoadGraphBarCombos();
      }
      catch (System.Exception ex)
      {
        LogUtils.WriteLogException("VisualProfileManager - " + ex.Message);
      }
    }

    #endregion Costructor

    #region Private
    #region Event handling and private function

    /// <summary>
    /// Makes the sending cell cover the rest of its row when span is turned on, and frees the cells
    /// to its right again when it is turned off. Its span is (column count − its CellColumn) × 2 in
    /// table columns. For example, with 3 columns, a cell in column 0 gets span 6 and a cell in
    /// column 1 gets span 4.
    /// </summary>
    private void OnCellSpanCol(object sender, int row, int col, bool isSpanCol)
    {
      // Throws if no column count is selected; the exception then reaches whoever raised
      // SpanColEvent.
      int colcount = Convert.ToInt32(((ComboBoxItem)this.cmbxColumns.SelectedItem).Content);

      ((ItemProfileUC)sender).SpanCol = (colcount - ((ItemProfileUC)sender).CellColumn) * 2;

      // Every child of gridProfile is cast to ItemProfileUC, so any other element type placed in
      // the grid would throw here.
      foreach (ItemProfileUC ucItem in this.gridProfile.Children)
      {
        // Only cells in the same row and strictly to the right of the given column are affected.
        // Cells to the left and cells in other rows keep their state.
        if ((ucItem.CellRow == row) && (ucItem.CellColumn > col))
        {
          if (isSpanCol)
          {
            // The covered cell is partly disabled using the spanning cell's chosen column and
            // shows its span box as checked. A disabled cell is skipped by btnSavePage_Click.
            ucItem.DisablePartial(((ItemProfileUC)sender).SelectedCol);
            ucItem.chbSpanCol.IsChecked = true;
          }
            
          else
            ucItem.EnablePartial();
        }
      }
    }

    /// <summary>
    /// Only marks the page as changed. Nothing is written until Save is pressed.
    /// </summary>
    private void OnCellModify(object sender, EventArgs e)
    {
      _optionChanged = true;
    }

    /// <summary>
    /// Load graph bar comboboxes.
    /// </summary>
    private void LoadGraphBarCombos()
    {
      try
      {
        // Stored position: row holds the first table row of the graph, and col holds the odd table
        // column written by btnSavePage_Click.
        ColumnDetailBarGraph barPosition = ConfigRead.ReadColDataBarGraph("RENDEROPTRESULTS", "OPTBARIMAGE");

        foreach (ComboBoxItem row in cmbxGraphBarRow.Items)
        {
          // Row items read "a-b". The first item whose text contains the stored row followed by
          // '-' is selected; for example, a stored row of 2 matches "2-3". With no match the
          // selection is left unchanged.
          if (row.Content.ToString().Contains(barPosition.row.ToString() + "-"))
          {
            cmbxGraphBarRow.SelectedItem = row;
            break;
          }
        }

        foreach (ComboBoxItem col in cmbxGraphBarCol.Items)
        {
          string colStr = col.Content.ToString();
          // Reverses the save mapping col = ui × 2 − 1 using integer division. A stored 3 gives UI
          // column 2, and a stored 5 gives 3.
          string colBar = ((barPosition.col + 1) / 2).ToString();

          if (colStr == colBar)
          {
            cmbxGraphBarCol.SelectedItem = col;
            break;
          }
        }
      }
      catch (System.Exception ex)
      {
        LogUtils.WriteLogException("LoadGraphBarCombos - " + ex.Message);
      }
    }

    /// <summary>
    /// Load pages into combo.
    /// </summary>
    private void LoadPages()
    {
      try
      {
        // The page "RENDERREPORTDOGHE" is never offered. The combo holds translated names, while
        // the dictionary keeps the tag needed for config access.
        List<string> pages = ConfigRead.GetPagesWithProfile();
        foreach (string page in pages)
        {
          if (page != "RENDERREPORTDOGHE")
          {
            // The indexer overwrites a repeated tag instead of throwing, but the combo would still
            // receive a second entry.
            _dictPages[page] = ConfigRead.TranslateTagName(page);
            this.cmbxPages.Items.Add(ConfigRead.TranslateTagName(page));
          }
        }

        // set first item
        this.cmbxPages.SelectedIndex = 0;
      }
      catch (System.Exception ex)
      {
        LogUtils.WriteLogException("LoadPages - " + ex.Message);
      }
    }

    #endregion Event handling and private function
    #endregion Private

    
    #region Form event

    /// <summary>
    /// Handle exit button.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void btnExit_Click(object sender, RoutedEventArgs e)
    {
      // Closes without checking _optionChanged, so unsaved edits are dropped without a prompt.
      this.Close();
    }

    /// <summary>
    /// Save page changes.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void btnSavePage_Click(object sender, RoutedEventArgs e)
    {
      // Cells are saved in this order: column 0 rows 0–3, column 1 rows 0–3, column 2 rows 0–3,
      // then row 4 across all three columns. Only visible, enabled cells are written, and each
      // one's SelectedCol is collected as a placed column.
      try
      {
        List<String> colsSaved = new List<String>();
        List<String> colsNotSaved = new List<String>();

        // save only enabled items
        if (this.itemProfUC_0_0.Visibility == Visibility.Visible && this.itemProfUC_0_0.IsDisabled == false)
        {
          // A false result from SaveColumn ends the whole save at once. Cells saved before it stay
          // written, but hidden columns, the graph position and the table size are not updated, no
          // message appears and the dirty flag stays set.
          if (this.itemProfUC_0_0.SaveColumn(_currentPage, 0, 0))
            colsSaved.Add(this.itemProfUC_0_0.SelectedCol);
          else
            return;
        }
        
        if (this.itemProfUC_1_0.Visibility == Visibility.Visible && this.itemProfUC_1_0.IsDisabled == false)
        {
          if (this.itemProfUC_1_0.SaveColumn(_currentPage, 1, 0))
            colsSaved.Add(this.itemProfUC_1_0.SelectedCol);
          else
            return;
        }
        
        if (this.itemProfUC_2_0.Visibility == Visibility.Visible && this.itemProfUC_2_0.IsDisabled == false)
        {
          if (this.itemProfUC_2_0.SaveColumn(_currentPage, 2, 0))
            colsSaved.Add(this.itemProfUC_2_0.SelectedCol);
          else
            return;
        }
        
        if (this.itemProfUC_3_0.Visibility == Visibility.Visible && this.itemProfUC_3_0.IsDisabled == false)
        {
          if (this.itemProfUC_3_0.SaveColumn(_currentPage, 3, 0))
            colsSaved.Add(this.itemProfUC_3_0.SelectedCol);
          else
            return;
        }
        
        if (this.itemProfUC_0_1.Visibility == Visibility.Visible && this.itemProfUC_0_1.IsDisabled == false)
        {
          if (this.itemProfUC_0_1.SaveColumn(_currentPage, 0, 1))
            colsSaved.Add(this.itemProfUC_0_1.SelectedCol);
          else
            return;
        }
        
        if (this.itemProfUC_1_1.Visibility == Visibility.Visible && this.itemProfUC_1_1.IsDisabled == false)
        {
          if (this.itemProfUC_1_1.SaveColumn(_currentPage, 1, 1))
            colsSaved.Add(this.itemProfUC_1_1.SelectedCol);
          else
            return;
        }
        
        if (this.itemProfUC_2_1.Visibility == Visibility.Visible && this.itemProfUC_2_1.IsDisabled == false)
        {
          if (this.itemProfUC_2_1.SaveColumn(_currentPage, 2, 1))
            colsSaved.Add(this.itemProfUC_2_1.SelectedCol);
          else
            return;
        }
        
        if (this.itemProfUC_3_1.Visibility == Visibility.Visible && this.itemProfUC_3_1.IsDisabled == false)
        {
          if (this.itemProfUC_3_1.SaveColumn(_currentPage, 3, 1))
            colsSaved.Add(this.itemProfUC_3_1.SelectedCol);
          else
            return;
        }
        
        if (this.itemProfUC_0_2.Visibility == Visibility.Visible && this.itemProfUC_0_2.IsDisabled == false)
        {
          if (this.itemProfUC_0_2.SaveColumn(_currentPage, 0, 2))
            colsSaved.Add(this.itemProfUC_0_2.SelectedCol);
          else
            return;
        }
        
        if (this.itemProfUC_1_2.Visibility == Visibility.Visible && this.itemProfUC_1_2.IsDisabled == false)
        {
          if (this.itemProfUC_1_2.SaveColumn(_currentPage, 1, 2))
            colsSaved.Add(this.itemProfUC_1_2.SelectedCol);
          else
            return;
        }
        
        if (this.itemProfUC_2_2.Visibility == Visibility.Visible && this.itemProfUC_2_2.IsDisabled == false)
        {
          if (this.itemProfUC_2_2.SaveColumn(_currentPage, 2, 2))
            colsSaved.Add(this.itemProfUC_2_2.SelectedCol);
          else
            return;
        }
        
        if (this.itemProfUC_3_2.Visibility == Visibility.Visible && this.itemProfUC_3_2.IsDisabled == false)
        {
          if (this.itemProfUC_3_2.SaveColumn(_currentPage, 3, 2))
            colsSaved.Add(this.itemProfUC_3_2.SelectedCol);
          else
            return;
        }
        
        // The fifth row comes last, which matters only for which cells are already written if a
        // later cell fails.
        if (this.itemProfUC_4_0.Visibility == Visibility.Visible && this.itemProfUC_4_0.IsDisabled == false)
        {
          if (this.itemProfUC_4_0.SaveColumn(_currentPage, 4, 0))
            colsSaved.Add(this.itemProfUC_4_0.SelectedCol);
          else
            return;
        }
        
        if (this.itemProfUC_4_1.Visibility == Visibility.Visible && this.itemProfUC_4_1.IsDisabled == false)
        {
          if (this.itemProfUC_4_1.SaveColumn(_currentPage, 4, 1))
            colsSaved.Add(this.itemProfUC_4_1.SelectedCol);
          else
            return;
        }
        
        if (this.itemProfUC_4_2.Visibility == Visibility.Visible && this.itemProfUC_4_2.IsDisabled == false)
        {
          if (this.itemProfUC_4_2.SaveColumn(_currentPage, 4, 2))
            colsSaved.Add(this.itemProfUC_4_2.SelectedCol);
          else
            return;
        }

        // The column list held by itemProfUC_0_0 is taken as the full set of columns. Every title
        // in it that no saved cell chose is collected, including the choices of collapsed or
        // disabled cells.
        foreach (CellDetailRP column in this.itemProfUC_0_0.ListColumns)
        {
          if (!colsSaved.Contains(column.title))
            colsNotSaved.Add(column.title);
        }

        // Hides the collected columns for the current page, so a column drops out of the report
        // when no visible, enabled cell shows it.
        ConfigRead.HideColumnsRP(colsNotSaved, _currentPage);

        // save graph bar position
        if (_currentPage == "RENDEROPTRESULTS")
        {
          // Takes the first number of the "a-b" row item as the graph's stored row; for example,
          // "3-4" gives 3.
          int row = Convert.ToInt32(((ComboBoxItem)cmbxGraphBarRow.SelectedItem).Content.ToString().Split('-')[0]);
          int col = Convert.ToInt32(((ComboBoxItem)cmbxGraphBarCol.SelectedItem).Content);

          ColumnDetailBarGraph barPosition = new ColumnDetailBarGraph();
          // Converts the 1-based UI column to an odd table column (1→1, 2→3, 3→5), matching the
          // column count × 2 + 1 layout written below.
          barPosition.col = col * 2 - 1;
          barPosition.row = row;

          ConfigRead.WriteColDataBarGraph(_currentPage, "OPTBARIMAGE", barPosition);
        }

        // save table data
        TableDrawRP tabData = ConfigRead.ReadTabDrawDataRP(_currentPage, "RENDERPROFILE");

        // The stored row count is the UI value plus one; for example, 4 rows are saved as 5.
        // cmbxPages_SelectionChanged subtracts the one again.
        tabData.tabRowCount = Convert.ToInt32(((ComboBoxItem)this.cmbxRows.SelectedItem).Content) + 1;
        // Three UI columns are saved as 7 table columns. The reverse (7 − 1) / 2 = 3 is applied
        // when a page loads.
        tabData.tabColCount = Convert.ToInt32(((ComboBoxItem)this.cmbxColumns.SelectedItem).Content) * 2 + 1;
        // An empty width box throws a FormatException here, which is logged and shown. By that point
        // the cells, hidden columns and graph position have already been written, but the table
        // size has not.
        tabData.tabFstColWidth = Convert.ToInt32(txtFirstColW.Text);

        // Writes back the record read above with only the three size fields changed, so its other
        // settings keep their stored values.
        ConfigRead.WriteTabDrawDataRP(tabData, _currentPage);

        // Cleared only after every write succeeded, so switching pages no longer asks for
        // confirmation.
        _optionChanged = false;

        // notify
        MessageBox.Show(ConfigRead.TranslateTagName("CONFIG_SAVED_MSG"), ConfigRead.TranslateTagName("CONFIG_SAVED_TITLE"), MessageBoxButton.OK, MessageBoxImage.Asterisk);
      }
      catch (System.Exception ex)
      {
        // Errors are logged and shown, but anything already written before the failure stays
        // written.
        LogUtils.WriteLogException("btnSavePage_Click - " + ex.Message);
        MessageBox.Show(ex.Message, ConfigRead.TranslateTagName("ATTENZIONE"), MessageBoxButton.OK, MessageBoxImage.Error);
      }
    }

    /// <summary>
    /// Manage visibility of users controls.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void cmbxColumns_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      // Shows or collapses the cells of columns 1 and 2 to match the column count. When a row
      // count is selected, rows 2–4 of a shown column appear only if the row count allows them.
      // When no row count is selected yet, every row of a shown column is made visible.
      try
      {
        // With a row count selected: 2 columns and 3 rows show cells 0_1, 1_1 and 2_1 and collapse
        // all of column 2. Cells beyond the row count are not collapsed here but left as
        // cmbxRows_SelectionChanged set them.
        if (this.cmbxRows.SelectedItem != null)
        {
          string rowcount = ((ComboBoxItem)this.cmbxRows.SelectedItem).Content.ToString();
          string colcount = ((ComboBoxItem)this.cmbxColumns.SelectedItem).Content.ToString();

          //enable-disable column visibility
          if (colcount != null)
          {
            if (Convert.ToInt32(colcount) > 1)
            {
              this.itemProfUC_0_1.Visibility = Visibility.Visible;
              this.itemProfUC_1_1.Visibility = Visibility.Visible;
              if (Convert.ToInt32(rowcount) > 2) this.itemProfUC_2_1.Visibility = Visibility.Visible;
              if (Convert.ToInt32(rowcount) > 3) this.itemProfUC_3_1.Visibility = Visibility.Visible;
              if (Convert.ToInt32(rowcount) > 4) this.itemProfUC_4_1.Visibility = Visibility.Visible;
            }
            else
            {
              this.itemProfUC_0_1.Visibility = Visibility.Collapsed;
              this.itemProfUC_1_1.Visibility = Visibility.Collapsed;
              this.itemProfUC_2_1.Visibility = Visibility.Collapsed;
              this.itemProfUC_3_1.Visibility = Visibility.Collapsed;
              this.itemProfUC_4_1.Visibility = Visibility.Collapsed;
            }

            if (Convert.ToInt32(colcount) > 2)
            {
              this.itemProfUC_0_2.Visibility = Visibility.Visible;
              this.itemProfUC_1_2.Visibility = Visibility.Visible;
              if (Convert.ToInt32(rowcount) > 2) this.itemProfUC_2_2.Visibility = Visibility.Visible;
              if (Convert.ToInt32(rowcount) > 3) this.itemProfUC_3_2.Visibility = Visibility.Visible;
              if (Convert.ToInt32(rowcount) > 4) this.itemProfUC_4_2.Visibility = Visibility.Visible;
            }
            else
            {
              this.itemProfUC_0_2.Visibility = Visibility.Collapsed;
              this.itemProfUC_1_2.Visibility = Visibility.Collapsed;
              this.itemProfUC_2_2.Visibility = Visibility.Collapsed;
              this.itemProfUC_3_2.Visibility = Visibility.Collapsed;
              this.itemProfUC_4_2.Visibility = Visibility.Collapsed;
            }
          }
        }
        else
        {
          // No row count is available yet, so visibility depends only on the column count.
          string colcount = ((ComboBoxItem)this.cmbxColumns.SelectedItem).Content.ToString();

          //enable-disable column visibility
          if (colcount != null)
          {
            if (Convert.ToInt32(colcount) > 1)
            {
              this.itemProfUC_0_1.Visibility = Visibility.Visible;
              this.itemProfUC_1_1.Visibility = Visibility.Visible;
              this.itemProfUC_2_1.Visibility = Visibility.Visible;
              this.itemProfUC_3_1.Visibility = Visibility.Visible;
              this.itemProfUC_4_1.Visibility = Visibility.Visible;
            }
            else
            {
              this.itemProfUC_0_1.Visibility = Visibility.Collapsed;
              this.itemProfUC_1_1.Visibility = Visibility.Collapsed;
              this.itemProfUC_2_1.Visibility = Visibility.Collapsed;
              this.itemProfUC_3_1.Visibility = Visibility.Collapsed;
              this.itemProfUC_4_1.Visibility = Visibility.Collapsed;
            }

            if (Convert.ToInt32(colcount) > 2)
            {
              this.itemProfUC_0_2.Visibility = Visibility.Visible;
              this.itemProfUC_1_2.Visibility = Visibility.Visible;
              this.itemProfUC_2_2.Visibility = Visibility.Visible;
              this.itemProfUC_3_2.Visibility = Visibility.Visible;
              this.itemProfUC_4_2.Visibility = Visibility.Visible;
            }
            else
            {
              this.itemProfUC_0_2.Visibility = Visibility.Collapsed;
              this.itemProfUC_1_2.Visibility = Visibility.Collapsed;
              this.itemProfUC_2_2.Visibility = Visibility.Collapsed;
              this.itemProfUC_3_2.Visibility = Visibility.Collapsed;
              this.itemProfUC_4_2.Visibility = Visibility.Collapsed;
            }
          }
        }

        // Counts as an edit only while the drop-down is open. A selection set in code, such as the
        // SelectedValue set when a page loads, therefore does not set the dirty flag.
        if (((ComboBox)sender).IsDropDownOpen == true)
          OnCellModify(this, new EventArgs());
      }
      catch (System.Exception ex)
      {
        LogUtils.WriteLogException("cmbxColumns_SelectionChanged - " + ex.Message);
      }
    }

    /// <summary>
    /// Manage visibility of users controls.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void cmbxRows_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      // Shows or collapses rows 2, 3 and 4 to match the row count, and never touches rows 0 and 1.
      // Inside a shown row, columns 1 and 2 appear only if the column count allows them, while a
      // collapsed row hides all three cells. For example, 4 rows and 2 columns show rows 2 and 3
      // in columns 0–1 and collapse row 4.
      try
      {
        // If either combo has no selection the cast result is null, the Content access throws, the
        // exception is logged and no visibility changes.
        string rowcount = ((ComboBoxItem)this.cmbxRows.SelectedItem).Content.ToString();
        string colcount = ((ComboBoxItem)this.cmbxColumns.SelectedItem).Content.ToString();

        if (rowcount != null)
        {
          if (Convert.ToInt32(rowcount) > 2)
          {
            this.itemProfUC_2_0.Visibility = Visibility.Visible;
            if (Convert.ToInt32(colcount) > 1) this.itemProfUC_2_1.Visibility = Visibility.Visible;
            if (Convert.ToInt32(colcount) > 2) this.itemProfUC_2_2.Visibility = Visibility.Visible;
          }
          else
          {
            this.itemProfUC_2_0.Visibility = Visibility.Collapsed;
            this.itemProfUC_2_1.Visibility = Visibility.Collapsed;
            this.itemProfUC_2_2.Visibility = Visibility.Collapsed;
          }
          
          if (Convert.ToInt32(rowcount) > 3)
          {
            this.itemProfUC_3_0.Visibility = Visibility.Visible;
            if (Convert.ToInt32(colcount) > 1) this.itemProfUC_3_1.Visibility = Visibility.Visible;
            if (Convert.ToInt32(colcount) > 2) this.itemProfUC_3_2.Visibility = Visibility.Visible;
          }
          else
          {
            this.itemProfUC_3_0.Visibility = Visibility.Collapsed;
            this.itemProfUC_3_1.Visibility = Visibility.Collapsed;
            this.itemProfUC_3_2.Visibility = Visibility.Collapsed;
          }
          
          if (Convert.ToInt32(rowcount) > 4)
          {
            this.itemProfUC_4_0.Visibility = Visibility.Visible;
            if (Convert.ToInt32(colcount) > 1) this.itemProfUC_4_1.Visibility = Visibility.Visible;
            if (Convert.ToInt32(colcount) > 2) this.itemProfUC_4_2.Visibility = Visibility.Visible;
          }
          else
          {
            this.itemProfUC_4_0.Visibility = Visibility.Collapsed;
            this.itemProfUC_4_1.Visibility = Visibility.Collapsed;
            this.itemProfUC_4_2.Visibility = Visibility.Collapsed;
          }

          // Same rule as for the column combo: only a choice made while the drop-down is open
          // marks the page as changed.
          if (((ComboBox)sender).IsDropDownOpen == true)
            OnCellModify(this, new EventArgs());
        }
      }
      catch (System.Exception ex)
      {
        LogUtils.WriteLogException("cmbxRows_SelectionChanged - " + ex.Message);
      }
    }

    /// <summary>
    /// Manage changes of selected pages.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void cmbxPages_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      // Resolves the tag for the chosen name, restores the table size and first column width, and
      // reloads all fifteen cells from the config. If no dictionary entry matches, _currentPage
      // keeps its previous value.
      try
      {
        // get selected section tag value
        foreach (string key in _dictPages.Keys)
        {
          // Items were added as plain strings, so ToString returns the translated name used as the
          // dictionary value.
          if (_dictPages[key] == this.cmbxPages.SelectedItem.ToString())
          {
            _currentPage = key;
            break;
          }
        }

        // read config data for the selected page
        TableDrawRP CfgTableDraw = ConfigRead.ReadTabDrawDataRP(_currentPage, "RENDERPROFILE");

        // Reverses the save formulas: a tabColCount of 7 selects "3", and a tabRowCount of 5
        // selects "4".
        this.cmbxColumns.SelectedValue = ((CfgTableDraw.tabColCount - 1) / 2).ToString();
        this.cmbxRows.SelectedValue = (CfgTableDraw.tabRowCount - 1).ToString();
        this.txtFirstColW.Text = CfgTableDraw.tabFstColWidth.ToString();

        // ultima colonna
        this.itemProfUC_0_2.LoadColumn(_currentPage, 0, 2);
        this.itemProfUC_1_2.LoadColumn(_currentPage, 1, 2);
        this.itemProfUC_2_2.LoadColumn(_currentPage, 2, 2);
        this.itemProfUC_3_2.LoadColumn(_currentPage, 3, 2);
        this.itemProfUC_4_2.LoadColumn(_currentPage, 4, 2);
        
        // penultima colonna
        this.itemProfUC_0_1.LoadColumn(_currentPage, 0, 1);
        this.itemProfUC_1_1.LoadColumn(_currentPage, 1, 1);
        this.itemProfUC_2_1.LoadColumn(_currentPage, 2, 1);
        this.itemProfUC_3_1.LoadColumn(_currentPage, 3, 1);
        this.itemProfUC_4_1.LoadColumn(_currentPage, 4, 1);
        
        // prima colonna
        this.itemProfUC_0_0.LoadColumn(_currentPage, 0, 0);
        // Every cell loads its slot whether or not it is visible, so collapsed cells still hold
        // the stored data if the counts are raised later.
        this.itemProfUC_1_0.LoadColumn(_currentPage, 1, 0);
        this.itemProfUC_2_0.LoadColumn(_currentPage, 2, 0);
        this.itemProfUC_3_0.LoadColumn(_currentPage, 3, 0);
        this.itemProfUC_4_0.LoadColumn(_currentPage, 4, 0);

        // show graph bar panel
        if (_currentPage == "RENDEROPTRESULTS")
        {
          // The graph options apply only to this page. For every other page the rectangle is shown
          // again and all graph markers are cleared from the cells.
          this.rectHideGraph.Visibility = Visibility.Collapsed;
          ManageGraphBarCells();
        }
        else
        {
          this.rectHideGraph.Visibility = Visibility.Visible;
          ClearGraphBarCells();
        }
      }
      catch (System.Exception ex)
      {
        LogUtils.WriteLogException("cmbxPages_SelectionChanged - " + ex.Message);
      }
    }

    /// <summary>
    /// Runs before the list opens. With unsaved edits, answering No closes the list so the page
    /// cannot change. Answering Yes clears the flag, and the following page load overwrites the
    /// edits.
    /// </summary>
    private void cmbxPages_DropDownOpened(object sender, EventArgs e)
    {
      try
      {
        if (_optionChanged)
        {
          MessageBoxResult res = MessageBox.Show(ConfigRead.TranslateTagName("CONFIRM_PAGE_CHANGE"), ConfigRead.TranslateTagName("ATTENZIONE"), MessageBoxButton.YesNo, MessageBoxImage.Question);

          if (res == MessageBoxResult.No)
          {
            cmbxPages.IsDropDownOpen = false;
            return;
          }
          else if (res == MessageBoxResult.Yes)
          {
            _optionChanged = false;
            cmbxPages.IsDropDownOpen = true;
          }
        }
      }
      catch (System.Exception ex)
      {
        LogUtils.WriteLogException("cmbxPages_DropDownOpened - " + ex.Message);
      }
    }

    /// <summary>
    /// Accepts the input only if its last character is a digit; otherwise the input is marked
    /// handled and dropped. The dirty flag is set even when the character is rejected. Empty text
    /// makes the index −1, which throws and is only logged.
    /// </summary>
    private void TextBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
    {
      try
      {
        if (!Char.IsDigit(e.Text, e.Text.Length - 1)) //if it was not a digit
        {
          e.Handled = true;
        }

        OnCellModify(this, new EventArgs());
      }
      catch (System.Exception ex)
      {
        LogUtils.WriteLogException("TextBox_PreviewTextInput - " + ex.Message);
      }
    }

    /// <summary>
    /// Hides the graph bar panel in every cell of the grid.
    /// </summary>
    private void ClearGraphBarCells()
    {
      try
      {
        foreach (ItemProfileUC ctrlCell in gridProfile.Children)
        {
          ctrlCell.pnlGraphBar.Visibility = Visibility.Collapsed;
        }
      }
      catch (Exception ex)
      {
        LogUtils.WriteLogException("ClearGraphBarCells - " + ex.Message);
      }
    }

    /// <summary>
    /// Marks the graph cells. The row item "a-b" holds 1-based rows, and the column item holds the
    /// 1-based UI column. Cells at rows a−1 and b−1 in column col−1 show the graph panel, and all
    /// other cells hide it. In those same two rows, the cell one column to the left has its span
    /// checkbox unchecked. For example, "2-3" with column 2 marks the cells at rows 1 and 2 of
    /// column 1 and clears span in column 0 of those rows.
    /// </summary>
    private void ManageGraphBarCells()
    {
      try
      {
        string[] rows = ((ComboBoxItem)cmbxGraphBarRow.SelectedItem).Content.ToString().Split('-');
        int row1 = Convert.ToInt32(rows[0]);
        int row2 = Convert.ToInt32(rows[1]);
        int col = Convert.ToInt32(((ComboBoxItem)cmbxGraphBarCol.SelectedItem).Content.ToString());

        foreach (ItemProfileUC ctrlCell in gridProfile.Children)
        {
          bool isTarget = false;

          // Checks both rows of the chosen pair, so the graph always occupies two rows of one
          // column.
          if (ctrlCell.CellRow == (row1 - 1) || ctrlCell.CellRow == (row2 - 1))
          {
            if (ctrlCell.CellColumn == (col - 1))
            {
              ctrlCell.pnlGraphBar.Visibility = Visibility.Visible;
              isTarget = true;
            }

            if (ctrlCell.CellColumn == (col - 2))
            {
              // The cell just left of the graph column stops spanning, so the graph cell is not
              // covered.
              if ((bool)ctrlCell.chbSpanCol.IsChecked)
              {
                ctrlCell.chbSpanCol.IsChecked = false;
              }
            }
          }

          // Every cell that is not a target is hidden explicitly, so a panel left from an earlier
          // position does not remain.
          if (!isTarget)
          {
            ctrlCell.pnlGraphBar.Visibility = Visibility.Collapsed;
          }
        }
      }
      catch (Exception ex)
      {
        LogUtils.WriteLogException("ManageGraphBarCells - " + ex.Message);
      }
    }

    private void cmbxGraphBarRow_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      try
      {
        // On other pages the graph combos neither move the markers nor set the dirty flag.
        if (_currentPage == "RENDEROPTRESULTS")
        {
          ManageGraphBarCells();
          OnCellModify(this, new EventArgs());
        }
      }
      catch (Exception ex)
      {
        LogUtils.WriteLogException("cmbxGraphBarRow_SelectionChanged - " + ex.Message);
      }
    }

    private void cmbxGraphBarCol_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      try
      {
        // Same as the row combo: the markers are recomputed, and the change counts as an edit only
        // on the graph page.
        if (_currentPage == "RENDEROPTRESULTS")
        {
          ManageGraphBarCells();
          OnCellModify(this, new EventArgs());
        }
      }
      catch (Exception ex)
      {
        LogUtils.WriteLogException("cmbxGraphBarCol_SelectionChanged - " + ex.Message);
      }
    }

    #endregion Form event
  }
}
