/*
 * Edits one cell of the render-profile layout. LoadColumn reads the page's cell list from config,
 * fills the combo with translated titles and shows the entry stored at that cell. SaveColumn
 * writes the edited values back under the untranslated title, using config coordinates row + 1 and
 * col × 2 + 1. Every user edit raises ModifiedValueEvent, and span check box changes also raise
 * SpanColEvent. DisablePartial locks the cell to a fixed column and hides its detail controls, and
 * EnablePartial restores the selection saved at that time.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using DorraLor.FpReport.Config;
using DorraLor.FpReport.Utilities;

namespace DorraLor.FpReport.Wpf.VisualSettings
{
    public partial class ItemProfileUC : UserControl
    {
        /// <summary>
        /// Carries the cell's grid row and column as passed to LoadColumn rather than the config
        /// coordinates, plus the check box's new state.
        /// </summary>
        public delegate void SpanColEventHandler(object sender, int row, int col, bool isSpan);

        private bool _isDisabled = false;
        /// <summary>
        /// Grid coordinates of the cell, stored by LoadColumn and passed on in SpanColEvent.
        /// </summary>
        private int _col = 0;
        private int _row = 0;

        /// <summary>
        /// Replaced on each LoadColumn; its order matches the combo items, and the selection
        /// handler searches it to map display text back to titles.
        /// </summary>
        private List<CellDetailRP> _listColumns = new List<CellDetailRP>();
        public List<CellDetailRP> ListColumns
        {
            get { return _listColumns; }
        }

        /// <summary>
        /// Untranslated title of the selected entry and the key SaveColumn writes under; set by
        /// LoadColumn and by the combo's selection handler.
        /// </summary>
        private string _selectedCol = String.Empty;
        public string SelectedCol
        {
            get { return _selectedCol; }
        }

        /// <summary>
        /// Translated title shown before DisablePartial locked the combo, put back by
        /// EnablePartial.
        /// </summary>
        private string _currentCol = String.Empty;
        /// <summary>
        /// Label and value columns the cell spans, as OnCellSpanCol sets it. Config stores the
        /// value cell's span, one less, so LoadColumn adds one and SaveColumn takes it off again.
        /// </summary>
        private int _spanCol = 1;
        public int SpanCol
        {
            get { return _spanCol; }
            set { _spanCol = value; }
        }

        public event EventHandler ModifiedValueEvent;

        public bool IsDisabled
        {
            get { return _isDisabled; }
        }

        public int CellColumn
        {
            get { return _col; }
        }

        public int CellRow
        {
            get { return _row; }
        }        
        
        // event
        public event SpanColEventHandler SpanColEvent;
        
        public ItemProfileUC()
        {
            InitializeComponent();

            chbBackGrey.Content = ConfigRead.TranslateTagName("ISBACKCOLORGRAY");
            chbNoLabel.Content = ConfigRead.TranslateTagName("HIDELABEL");
            lblWidth.Content = ConfigRead.TranslateTagName("LARGHEZZA_2");
            chbSpanCol.Content = ConfigRead.TranslateTagName("SPAN_COLUMNS");
        }

        public void LoadColumn(string page, int row, int col)
        {
            try
            {
                _row = row;
                _col = col;

                // The combo is cleared before the list is reread, so repeated loads do not append
                // duplicate items.
                cmbxItemNames.Items.Clear();

                // read columns from config
                _listColumns = ConfigRead.ReadCellDataRP(page, "RENDERPROFILE", true);

                //load items in combo
                foreach (CellDetailRP detail in _listColumns)
                {
                    ComboBoxItem item = new ComboBoxItem();
                    item.Content = ConfigRead.TranslateTagName(detail.title);
                    cmbxItemNames.Items.Add(item);
                }

                // get selection
                foreach (CellDetailRP detail in _listColumns)
                {
                    // Matches this grid cell's config coordinates; for example row 0, col 2 looks
                    // for row 1, col 5. Hidden entries at that position are skipped, and the first
                    // visible match wins.
                    if ((detail.row == row + 1) && (detail.col == (col * 2) + 1))
                    {
                        if (detail.isVisible != true)
                            continue;

                        cmbxItemNames.SelectedValue = ConfigRead.TranslateTagName(detail.title);
                        _currentCol = ConfigRead.TranslateTagName(detail.title);

                        chbBackGrey.IsChecked = detail.isBackColoGrey;
                        chbNoLabel.IsChecked = detail.hideLabel;
                        txtColWidth.Text = Convert.ToString(detail.colWidth);

                        _selectedCol = detail.title;

                        // Example: a stored span of 3 gives _spanCol 4 and a checked box, while a
                        // stored span of 1 gives 2 and an unchecked box.
                        _spanCol = detail.spanCol + 1;
                        if (detail.spanCol > 1)
                        {
                            chbSpanCol.IsChecked = true;
                        }
                        else
                            chbSpanCol.IsChecked = false;

                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtils.WriteLogException("LoadColumn - " + ex.Message);
            }
        }

        /// <summary>
        /// Returns false after a warning when a visible cell has no selected title or width, or
        /// when an exception is caught and logged; otherwise it returns true.
        /// </summary>
        public bool SaveColumn(string page, int row, int col)
        {
            bool result = false;
            try
            {
                CellDetailRP coldata = new CellDetailRP();

                // While the graph bar panel is shown, the cell is stored as hidden with fixed
                // minimum position, span and width instead of the entered values.
                if (pnlGraphBar.Visibility != Visibility.Visible)
                {
                    if (String.IsNullOrEmpty(_selectedCol) || String.IsNullOrEmpty(txtColWidth.Text))
                    {
                        MessageBox.Show(ConfigRead.TranslateTagName("ERROR_COMPILE"), "", MessageBoxButton.OK, MessageBoxImage.Warning);

                        return false;
                    }

                    coldata = new CellDetailRP();
                    coldata.isVisible = true;
                    coldata.col = (col * 2) + 1;
                    coldata.row = row + 1;

                    if (chbSpanCol.IsChecked == true)
                    {
                        // Undoes the +1 from LoadColumn, so an untouched checked cell saves the
                        // span it was loaded with; an unchecked box always saves 1.
                        coldata.spanCol = _spanCol - 1;
                    }
                    else
                        coldata.spanCol = 1;

                    try
                    {
                        // A width that does not parse is ignored, leaving colWidth at whatever a
                        // new CellDetailRP holds.
                        coldata.colWidth = Convert.ToInt32(txtColWidth.Text);
                    }
                    catch (Exception)
                    {
                    }

                    coldata.hideLabel = (bool)chbNoLabel.IsChecked;
                    coldata.isBackColoGrey = (bool)chbBackGrey.IsChecked;
                }
                else
                {
                    coldata.isVisible = false;

                    // assegno dei valori minimi
                    coldata.col = 1;
                    coldata.row = 1;
                    coldata.spanCol = 1;
                    coldata.colWidth = 10;

                    coldata.hideLabel = (bool)chbNoLabel.IsChecked;
                    coldata.isBackColoGrey = (bool)chbBackGrey.IsChecked;
                }

                // Only the graph bar branch can reach this point with no title; it then writes
                // nothing yet still returns true.
                if (!String.IsNullOrEmpty(_selectedCol))
                {
                    //salvo la informazione
                    ConfigRead.SetColDataRP(coldata, page, _selectedCol);

                }


                result = true;
            }
            catch (Exception ex)
            {
                result = false;

                LogUtils.WriteLogException("SaveColumn - " + ex.Message);
            }

            return result;
        }

        /// <summary>
        /// Remembers the current translated selection before replacing it, so EnablePartial can
        /// restore it. The combo is disabled so the locked column cannot be changed.
        /// </summary>
        public void DisablePartial(string columnName)
        {
            try
            {
                chbBackGrey.Visibility = Visibility.Hidden;
                chbNoLabel.Visibility = Visibility.Hidden;
                chbSpanCol.Visibility = Visibility.Hidden;
                txtColWidth.Visibility = Visibility.Hidden;
                lblWidth.Visibility = Visibility.Hidden;

                if (cmbxItemNames.SelectedItem != null)
                {
                    _currentCol = ((ComboBoxItem)cmbxItemNames.SelectedItem).Content.ToString();
                }

                cmbxItemNames.SelectedValue = ConfigRead.TranslateTagName(columnName);
                cmbxItemNames.IsEnabled = false;

                _isDisabled = true;
            }
            catch (Exception ex)
            {
                LogUtils.WriteLogException("DisablePartial - " + ex.Message);
            }
        }

        /// <summary>
        /// Restores what DisablePartial hid along with the selection saved in _currentCol; without
        /// a prior DisablePartial it selects whatever LoadColumn last stored there.
        /// </summary>
        public void EnablePartial()
        {
            try
            {
                chbBackGrey.Visibility = Visibility.Visible;
                chbNoLabel.Visibility = Visibility.Visible;
                chbSpanCol.Visibility = Visibility.Visible;
                txtColWidth.Visibility = Visibility.Visible;
                lblWidth.Visibility = Visibility.Visible;

                cmbxItemNames.SelectedValue = _currentCol;
                cmbxItemNames.IsEnabled = true;

                _isDisabled = false;
            }
            catch (Exception ex)
            {
                LogUtils.WriteLogException("EnablePartial - " + ex.Message);
            }
        }

        #region events

        /// <summary>
        /// ModifiedValueEvent is raised before the digit check, so even a rejected keystroke
        /// reports a change. Only the last character of the composed text is tested.
        /// </summary>
        private void txtColWidth_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            try
            {
                if (ModifiedValueEvent != null)
                {
                    ModifiedValueEvent(this, new EventArgs());
                }

                if (!char.IsDigit(e.Text, e.Text.Length - 1))
                    e.Handled = true;
            }
            catch (Exception ex)
            {
                LogUtils.WriteLogException("txtColWidth_PreviewTextInput - " + ex.Message);
            }
        }

        private void cmbxItemNames_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                if (cmbxItemNames.SelectedItem != null)
                {
                    String currentItem = ((ComboBoxItem)cmbxItemNames.SelectedItem).Content.ToString();
                    // Maps the translated display text back to its untranslated title by comparing
                    // each entry's translation; the first match wins.
                    foreach (CellDetailRP detail in _listColumns)
                    {
                        string colName = ConfigRead.TranslateTagName(detail.title);

                        if (currentItem == colName)
                        {
                            _selectedCol = detail.title;
                            break;
                        }
                    }

                    // Only a selection made with the drop-down open counts as a user edit, so
                    // selections set from code, as in LoadColumn, DisablePartial and
                    // EnablePartial, do not raise ModifiedValueEvent.
                    if (((ComboBox)sender).IsDropDownOpen == true)
                    {
                        if (ModifiedValueEvent != null)
                        {
                            ModifiedValueEvent(this, new EventArgs());
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtils.WriteLogException("cmbxItemNames_SelectionChanged - " + ex.Message);
            }
        }

        private void chbNoLabel_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (ModifiedValueEvent != null)
                {
                    ModifiedValueEvent(this, new EventArgs());
                }
            }
            catch (Exception ex)
            {
                LogUtils.WriteLogException("chbNoLabel_Click - " + ex.Message);
            }
        }

        private void chbBackGrey_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (ModifiedValueEvent != null)
                {
                    ModifiedValueEvent(this, new EventArgs());
                }
            }
            catch (Exception ex)
            {
                LogUtils.WriteLogException("chbBackGrey_Click - " + ex.Message);
            }
        }

        /// <summary>
        /// A user click also toggles the box, so when the Checked and Unchecked handlers below are
        /// attached, SpanColEvent is raised again here; listeners must tolerate repeats.
        /// </summary>
        private void chbSpanCol_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (SpanColEvent != null)
                {
                    SpanColEvent(this, _row, _col, (bool)chbSpanCol.IsChecked);
                }

                if (ModifiedValueEvent != null)
                {
                    ModifiedValueEvent(this, new EventArgs());
                }
            }
            catch (Exception ex)
            {
                LogUtils.WriteLogException("chbSpanCol_Click - " + ex.Message);
            }
        }

        /// <summary>
        /// When attached, this runs whenever IsChecked becomes true, including when LoadColumn sets
        /// it from config, so listeners hear about spans restored by a load as well as user clicks.
        /// </summary>
        private void chbSpanCol_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                if (SpanColEvent != null)
                {
                    SpanColEvent(this, _row, _col, (bool)chbSpanCol.IsChecked);
                }
            }
            catch (Exception ex)
            {
                LogUtils.WriteLogException("chbSpanCol_Checked - " + ex.Message);
            }
        }

        /// <summary>
        /// Same as the Checked handler but for the unchecked state; IsChecked is false when it
        /// runs.
        /// </summary>
        private void chbSpanCol_Unchecked(object sender, RoutedEventArgs e)
        {
            try
            {
                if (SpanColEvent != null)
                {
                    SpanColEvent(this, _row, _col, (bool)chbSpanCol.IsChecked);
                }
            }
            catch (Exception ex)
            {
                LogUtils.WriteLogException("chbSpanCol_Unchecked - " + ex.Message);
            }
        }
        #endregion


    }
}
