/*
 * Lets a user browse the XML configuration file as pages, sections and columns, edit the display
 * options of the chosen level, and keep those edits until they are saved. The constructor loads
 * the file at ConfigRead.CfgPath into _doc and gives it to the XmlDataProvider resource, so the
 * list views show the same document that is later saved. Each list's selection handler adds to a
 * chain of XPath fragments (page, then section, then column), and ManageControlsVisibility shows
 * and fills only the option controls that the selected node supports. Each option edit sets the
 * property fragment and calls ModifyingOption, which records the change under its full XPath. The
 * save button passes all recorded changes to ConfigRead.SaveConfigChanges and then clears them.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Xml;
using System.ComponentModel;

using DorraLor.FpReport.Config;

namespace DorraLor.FpReport.Wpf.VisualSettings
{
    /// <summary>
    /// Interaction logic for VisualConfigUC.xaml
    /// </summary>
    public partial class VisualConfigUC : UserControl
    {
        #region global var
        string _xmlSelectedPathPage = string.Empty;
        /// <summary>
        /// Fragment of the selected section. It is joined after the page fragment, and
        /// ActivateSettingsEventHandler checks it to decide which property list to toggle.
        /// </summary>
        string _xmlSelectedPathSection = string.Empty;
        /// <summary>
        /// Fragment of the selected column. It is empty when a section rather than a column is
        /// being edited.
        /// </summary>
        string _xmlSelectedPathCol = string.Empty;
        string _xmlSelectedPathProp = string.Empty;
        /// <summary>
        /// Full XPath of the PROPERTY nodes for the current section table or column.
        /// ManageControlsVisibility reads options from it, and ModifyingOption adds the property
        /// predicate to it.
        /// </summary>
        string _xmlSelectedPath = string.Empty;
        /// <summary>
        /// Scratch buffer for the readable "a -&gt; b = value" line. ModifyingOption builds it and
        /// resets it to empty on each call.
        /// </summary>
        string _xmlSelectedVisualPath = string.Empty;
        /// <summary>
        /// Name of the last property row selected in either property list. TextBox_LostFocus uses
        /// it to address the edited value.
        /// </summary>
        string _prevStringProp = string.Empty;
        /// <summary>
        /// Set when a property text box changes and cleared once the edit is recorded. While it is
        /// set, lstviewProperties ignores selection changes so that the pending edit keeps its row
        /// name.
        /// </summary>
        bool _bOptChange;

        /// <summary>
        /// Pending edits, keyed by the full XPath of the property node, with the new value as text.
        /// A later edit to the same property replaces the earlier one, so each path holds only its
        /// newest value.
        /// </summary>
        Dictionary<string, string> _dictOptChanges = new Dictionary<string, string>();
        /// <summary>
        /// The configuration document shared by the data bindings and the save call. The
        /// constructor replaces this instance whenever the provider resource is found.
        /// </summary>
        public XmlDocument _doc = new XmlDocument();

        public string MyPath
        {
            get
            {
                return ConfigRead.CfgPath;
            }          
        }
        #endregion

        public VisualConfigUC()
        {
            // The commands are created and bound before InitializeComponent. Alt+G toggles between
            // the raw property list and the options panel, and Ctrl+R toggles the restore button.
            RoutedCommand cmdActivateSettings = new RoutedCommand();
            cmdActivateSettings.InputGestures.Add(new KeyGesture(Key.G, ModifierKeys.Alt));
            CommandBindings.Add(new CommandBinding(cmdActivateSettings, ActivateSettingsEventHandler));
            RoutedCommand cmdActivateRestoreButton = new RoutedCommand();
            cmdActivateRestoreButton.InputGestures.Add(new KeyGesture(Key.R, ModifierKeys.Control));
            CommandBindings.Add(new CommandBinding(cmdActivateRestoreButton, ActivateRestoreButtonEventHandler));

            InitializeComponent();

            // In the designer, the method returns here, before the configuration file is loaded or
            // any captions are translated.
            if (DesignerProperties.GetIsInDesignMode(this))
            {
                return;
            }

            XmlDataProvider xmlDP = TryFindResource("xmlDataProvider") as XmlDataProvider;
            if (xmlDP != null)
            {
                // A fresh document is loaded and set on the provider with root XPath "/CONFIG", so
                // the XAML bindings and _doc refer to the same object. Changes written through
                // ConfigRead therefore work on what the lists show.
                _doc = new XmlDocument();
                _doc.Load( ConfigRead.CfgPath);
                xmlDP.Document = _doc;
                xmlDP.XPath = "/CONFIG";
            }

            // Each list view's column headers are expected to be TextBlocks, and every one of them
            // gets the translated caption for its level.
            foreach (GridViewColumn item in ((GridView)lstviewPages.View).Columns)
            {
                ((TextBlock)item.Header).Text = ConfigRead.TranslateTagName("PAGES");
            }

            foreach (GridViewColumn item in ((GridView)lstviewSections.View).Columns)
            {
                ((TextBlock)item.Header).Text = ConfigRead.TranslateTagName("SECTIONS");
            }

            foreach (GridViewColumn item in ((GridView)lstviewColumns.View).Columns)
            {
                ((TextBlock)item.Header).Text = ConfigRead.TranslateTagName("COLUMNS");
            }

            // The remaining captions are set from translation keys at run time.
            lblModifList.Content = ConfigRead.TranslateTagName("MODIFICATIONS_LIST");
            lblOpt.Content = ConfigRead.TranslateTagName("OPTIONS");
            chboxBackColor.Content = ConfigRead.TranslateTagName("ISBACKCOLORGRAY");
            chboxIsBold.Content = ConfigRead.TranslateTagName("ISBOLD");
            chboxIsVisible.Content = ConfigRead.TranslateTagName("ISVISIBLE");
            btnSavePrintOpt.Content = ConfigRead.TranslateTagName("SAVE_CHANGES");
            btnRestoreDefault.Content = ConfigRead.TranslateTagName("RESTORE_DEFAULT");
            btnManageProfile.Content = ConfigRead.TranslateTagName("TABLE_PROFILE_MANAGER");
            chboxColIDCompact.Content = ConfigRead.TranslateTagName("COLIDCOMPACT");
            chboxShowGrid.Content = ConfigRead.TranslateTagName("SHOWGRID");
            chboxAlternateColor.Content = ConfigRead.TranslateTagName("ALTERNATECOLOR");
            chboxShowBorder.Content = ConfigRead.TranslateTagName("SHOWBORDER");
            lblFontSize.Content = ConfigRead.TranslateTagName("PAGEFONTSIZE");
            lblLineDrawWidth.Content = ConfigRead.TranslateTagName("LINEDRAWWIDTH");
            chboxShowNotes.Content = ConfigRead.TranslateTagName("SHOWNOTE");
            chboxHorizontalMode.Content = ConfigRead.TranslateTagName("HORIZONTALMODE");
            btnProfileExtended.Content = ConfigRead.TranslateTagName("PROFILEEXTENDED");
            btnProfileCompressed.Content = ConfigRead.TranslateTagName("PROFILECOMPRESSED");
            txtbToolTipProfComp.Text = ConfigRead.TranslateTagName("TOOLTIPIMMEDIATECHANGE");
            txtbToolTipProfExt.Text = ConfigRead.TranslateTagName("TOOLTIPIMMEDIATECHANGE");
        }

        /// <summary>
        /// Alt+G handler. When a section is selected but no column is, it toggles the table
        /// property list against the options panel; in every other case it toggles the column
        /// property list. The two views are never visible together.
        /// </summary>
        private void ActivateSettingsEventHandler(object sender, ExecutedRoutedEventArgs e)
        {
            if (!string.IsNullOrEmpty(_xmlSelectedPathSection) && string.IsNullOrEmpty(_xmlSelectedPathCol))
            {
                if (lstviewTabProperties.Visibility == Visibility.Hidden)
                {
                    lstviewTabProperties.Visibility = Visibility.Visible;
                    panOptions.Visibility = Visibility.Hidden;
                }
                else
                {
                    lstviewTabProperties.Visibility = Visibility.Hidden;
                    panOptions.Visibility = Visibility.Visible;
                }
            }
            else
            {
                if (lstviewProperties.Visibility == Visibility.Hidden)
                {
                    lstviewProperties.Visibility = Visibility.Visible;
                    panOptions.Visibility = Visibility.Hidden;
                }
                else
                {
                    lstviewProperties.Visibility = Visibility.Hidden;
                    panOptions.Visibility = Visibility.Visible;
                }
            }

        }

        /// <summary>
        /// Ctrl+R handler. It only flips the restore button between Hidden and Visible.
        /// </summary>
        private void ActivateRestoreButtonEventHandler(object sender, ExecutedRoutedEventArgs e)
        {
            if (btnRestoreDefault.Visibility == Visibility.Hidden)
            {
                btnRestoreDefault.Visibility = Visibility.Visible;
            }
            else
            {
                btnRestoreDefault.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// On every layout pass, each page element's Trans attribute is rewritten with the
        /// translation of its Name, so the bound column keeps showing translated text. Each page
        /// element must have both attributes.
        /// </summary>
        private void lstviewPages_LayoutUpdated(object sender, System.EventArgs e)
        {
            foreach (XmlElement item in lstviewPages.Items)
            {
                XmlAttribute att = item.Attributes["Trans"];
                att.Value = ConfigRead.TranslateTagName(item.Attributes["Name"].Value);
            }
        }

        /// <summary>
        /// Page selection handler. It refreshes the page translations, sets a new page fragment,
        /// and clears every deeper fragment so that later paths cannot mix levels.
        /// </summary>
        private void lstviewPages_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            foreach (XmlElement item in lstviewPages.Items)
            {
                XmlAttribute att = item.Attributes["Trans"];
                att.Value = ConfigRead.TranslateTagName(item.Attributes["Name"].Value);
            }

            XmlElement element = (XmlElement)lstviewPages.SelectedItem;
            if (element != null)
            {
                string xmlTagName = element.Name;
                string xmlName = element.Attributes["Name"].Value;
                _xmlSelectedPathPage = string.Format("/{0}[@Name='{1}']", xmlTagName, xmlName);
                _xmlSelectedPathSection = string.Empty;
                _xmlSelectedPathCol = string.Empty;
                _xmlSelectedPathProp = string.Empty;

                // All option views are hidden until a section is chosen, because _xmlSelectedPath
                // still points at the previous selection.
                panOptions.Visibility = Visibility.Hidden;
                lstviewTabProperties.Visibility = Visibility.Hidden;
                lstviewProperties.Visibility = Visibility.Hidden;

                // The section list now shows the children of the new page, so their Trans
                // attributes are filled in the same way.
                foreach (XmlElement item in lstviewSections.Items)
                {
                    XmlAttribute att = item.Attributes["Trans"];
                    att.Value = ConfigRead.TranslateTagName(item.Attributes["Name"].Value);
                }
            }
        }

        /// <summary>
        /// Section selection handler. Sections whose Name contains "RENDERPROFILE" show the profile
        /// buttons instead of the column list. All other sections list their columns. In both cases
        /// the options then target the section's TABLE/PROPERTY nodes.
        /// </summary>
        private void lstviewSections_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            XmlElement element = (XmlElement)lstviewSections.SelectedItem;
            if (element != null)
            {
                string xmlTagName = element.Name;
                string xmlName = element.Attributes["Name"].Value;
                _xmlSelectedPathSection = string.Format("/{0}[@Name='{1}']", xmlTagName, xmlName);
                _xmlSelectedPathCol = string.Empty;
                _xmlSelectedPathProp = string.Empty;

                panOptions.Visibility = Visibility.Hidden;
                if (!xmlName.Contains("RENDERPROFILE"))
                {
                    // For an ordinary section, the profile buttons are collapsed and the columns
                    // become visible.
                    btnProfileExtended.Visibility = Visibility.Collapsed;
                    btnProfileCompressed.Visibility = Visibility.Collapsed;
                    lstviewColumns.Visibility = Visibility.Visible;
                    
                    foreach (XmlElement item in lstviewColumns.Items)
                    {
                        // Column captions have any ':' removed. The GetColProperties call builds a
                        // per-column PROPERTY path such as
                        // "/CONFIG/P[@Name='a']/S[@Name='b']/COLUMN[@Name='c']/PROPERTY", and its
                        // return value is not used here.
                        string name = ConfigRead.TranslateTagName(item.Attributes["Name"].Value).Replace(":", "");
                        XmlAttribute att = item.Attributes["Trans"];
                        att.Value = name;
                        ConfigRead.GetColProperties("/CONFIG" + _xmlSelectedPathPage + _xmlSelectedPathSection + "/COLUMN[@Name='" + item.Attributes["Name"].Value + "']/PROPERTY");
                    }

                }
                else
                {
                    // A render profile section shows the profile buttons only when the page
                    // fragment does not contain "RENDEROPTRESULTS". Either way, the column list is
                    // hidden.
                    if (!_xmlSelectedPathPage.Contains("RENDEROPTRESULTS"))
                    {
                        btnProfileExtended.Visibility = Visibility.Visible;
                        btnProfileCompressed.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        btnProfileExtended.Visibility = Visibility.Hidden;
                        btnProfileCompressed.Visibility = Visibility.Hidden;                       
                    }
                    lstviewColumns.Visibility = Visibility.Hidden;
                }
                // For example, with page fragment "/P[@Name='a']" and section fragment
                // "/S[@Name='b']", this gives "/CONFIG/P[@Name='a']/S[@Name='b']/TABLE/PROPERTY".
                _xmlSelectedPath = "/CONFIG" + _xmlSelectedPathPage + _xmlSelectedPathSection + "/TABLE/PROPERTY";                           
                panOptions.Visibility = Visibility.Visible;
                _xmlSelectedPathProp = string.Empty;
                ManageControlsVisibility();
            }
        }

        /// <summary>
        /// Column selection handler. It points _xmlSelectedPath at the column's own PROPERTY nodes
        /// and hides both raw property lists. The options panel then reflects that column.
        /// </summary>
        private void lstviewColumns_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            XmlElement element = (XmlElement)lstviewColumns.SelectedItem;
            if (element != null)
            {
                string xmlTagName = element.Name;
                string xmlName = element.Attributes["Name"].Value;
                _xmlSelectedPathCol = string.Format("/{0}[@Name='{1}']", xmlTagName, xmlName);                
                _xmlSelectedPath = "/CONFIG" + _xmlSelectedPathPage + _xmlSelectedPathSection + _xmlSelectedPathCol + "/PROPERTY";
                panOptions.Visibility = Visibility.Visible;
                lstviewProperties.Visibility = Visibility.Hidden;
                lstviewTabProperties.Visibility = Visibility.Hidden;
                _xmlSelectedPathProp = string.Empty;
                ManageControlsVisibility();
            }
        }

        private void lstviewColumns_Initialized(object sender, EventArgs e)
        {
 
        }

        /// <summary>
        /// While a text edit is pending, selection changes are ignored, so _prevStringProp still
        /// names the row that was being edited when focus leaves the text box.
        /// </summary>
        private void lstviewProperties_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (!_bOptChange)
            {
                XmlElement element = (XmlElement)lstviewProperties.SelectedItem;
                if (element != null)
                {
                    string name = element.Attributes["Name"].Value;

                    // The selected row's name is kept, and TextBox_LostFocus writes the edit to
                    // that name.
                    _prevStringProp = name;
                }
            }
        }

        /// <summary>
        /// Table property rows have no pending-edit guard, so any selection here replaces the
        /// stored name.
        /// </summary>
        private void lstviewTabProperties_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            XmlElement element = (XmlElement)lstviewTabProperties.SelectedItem;
            if (element != null)
            {
                string name = element.Attributes["Name"].Value;

                _prevStringProp = name;
            }
        }

        /// <summary>
        /// Shows each option control only when IsPropertyAvailable reports that property under
        /// _xmlSelectedPath, and sets the control's state from the value returned through the ref
        /// argument. retVal and value are shared by all the calls that follow.
        /// </summary>
        private void ManageControlsVisibility()
        {
            int value = 0;
            bool retVal = false;

            chboxIsVisible.Visibility = ConfigRead.IsPropertyAvailable(_xmlSelectedPath, "IsVisible", ref retVal) ? Visibility.Visible : Visibility.Collapsed;
            chboxIsVisible.IsChecked = retVal;

            chboxIsBold.Visibility = ConfigRead.IsPropertyAvailable(_xmlSelectedPath, "IsBold", ref retVal) ? Visibility.Visible : Visibility.Collapsed;
            chboxIsBold.IsChecked = retVal;

            // The property name "IsBackColoGrey" is spelled as it is here, and
            // chboxBackColor_Click writes to the same name.
            chboxBackColor.Visibility = ConfigRead.IsPropertyAvailable(_xmlSelectedPath, "IsBackColoGrey", ref retVal) ? Visibility.Visible : Visibility.Collapsed;
            chboxBackColor.IsChecked = retVal;

            chboxShowBorder.Visibility = ConfigRead.IsPropertyAvailable(_xmlSelectedPath, "ShowBorder", ref retVal) ? Visibility.Visible : Visibility.Collapsed;
            chboxShowBorder.IsChecked = retVal;

            chboxAlternateColor.Visibility = ConfigRead.IsPropertyAvailable(_xmlSelectedPath, "AlternateColor", ref retVal) ? Visibility.Visible : Visibility.Collapsed;
            chboxAlternateColor.IsChecked = retVal;

            chboxShowGrid.Visibility = ConfigRead.IsPropertyAvailable(_xmlSelectedPath, "ShowGrid", ref retVal) ? Visibility.Visible : Visibility.Collapsed;
            chboxShowGrid.IsChecked = retVal;

            chboxColIDCompact.Visibility = ConfigRead.IsPropertyAvailable(_xmlSelectedPath, "ColIDCompact", ref retVal) ? Visibility.Visible : Visibility.Collapsed;
            chboxColIDCompact.IsChecked = retVal;

            panFontSize.Visibility = ConfigRead.IsPropertyAvailable(_xmlSelectedPath, "PageFontSize", ref value) ? Visibility.Visible : Visibility.Collapsed;
            // The combo box item whose text equals the read number is selected, and item 0 is used
            // when no item matches. For example, a value of 10 selects the item showing "10".
            int index = 0;

            for (int i = 0; i < cboxFontSize.Items.Count; i++)
            {
                if (((ComboBoxItem)cboxFontSize.Items[i]).Content.ToString() == value.ToString())
                {
                    index = i;
                    break;
                }
            }

            cboxFontSize.SelectedIndex = index;

            // index is not reset before this search, so if no item matches, the line width box
            // takes the font size index found above.
            panLineDrawWidth.Visibility = ConfigRead.IsPropertyAvailable(_xmlSelectedPath, "LineDrawWidth", ref value) ? Visibility.Visible : Visibility.Collapsed;

            for (int i = 0; i < cboxLineDrawWidth.Items.Count; i++)
            {
                if (((ComboBoxItem)cboxLineDrawWidth.Items[i]).Content.ToString() == value.ToString())
                {
                    index = i;
                    break;
                }
            }

            cboxLineDrawWidth.SelectedIndex = index;

            chboxShowNotes.Visibility = ConfigRead.IsPropertyAvailable(_xmlSelectedPath, "ShowNote", ref retVal) ? Visibility.Visible : Visibility.Collapsed;
            chboxShowNotes.IsChecked = retVal;

            chboxHorizontalMode.Visibility = ConfigRead.IsPropertyAvailable(_xmlSelectedPath, "HorizontalMode", ref retVal) ? Visibility.Visible : Visibility.Collapsed;
            chboxHorizontalMode.IsChecked = retVal;
        }

        /// <summary>
        /// Typing only marks the edit as pending. The value is recorded when the box loses focus,
        /// so each edit becomes a single change entry.
        /// </summary>
        private void TextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            _bOptChange = true;
        }

        /// <summary>
        /// The edited value is addressed by the row name captured at selection time and is then
        /// recorded. The flag is cleared so that the next focus loss without typing records
        /// nothing.
        /// </summary>
        private void TextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            if (_bOptChange)
            {
                TextBox tb = (TextBox)sender;
                _xmlSelectedPathProp = string.Format("[@Name='{0}']", _prevStringProp);

                ModifyingOption(tb.Text);
                _bOptChange = false;
            }
        }

        /// <summary>
        /// Each checkbox handler names its property and records the box state in lower case. A
        /// checked box gives "true" and a cleared box gives "false".
        /// </summary>
        private void chboxIsVisible_Click(object sender, RoutedEventArgs e)
        {
            _xmlSelectedPathProp = string.Format("[@Name='{0}']", "IsVisible");
            ModifyingOption(chboxIsVisible.IsChecked.ToString().ToLower());
        }

        private void chboxIsBold_Click(object sender, RoutedEventArgs e)
        {
            _xmlSelectedPathProp = string.Format("[@Name='{0}']", "IsBold");
            ModifyingOption(chboxIsBold.IsChecked.ToString().ToLower());
        }

        private void chboxBackColor_Click(object sender, RoutedEventArgs e)
        {
            _xmlSelectedPathProp = string.Format("[@Name='{0}']", "IsBackColoGrey");
            ModifyingOption(chboxBackColor.IsChecked.ToString().ToLower());
        }

        private void chboxShowBorder_Click(object sender, RoutedEventArgs e)
        {
            _xmlSelectedPathProp = string.Format("[@Name='{0}']", "ShowBorder");
            ModifyingOption(chboxShowBorder.IsChecked.ToString().ToLower());
        }

        private void chboxAlternateColor_Click(object sender, RoutedEventArgs e)
        {
            _xmlSelectedPathProp = string.Format("[@Name='{0}']", "AlternateColor");
            ModifyingOption(chboxAlternateColor.IsChecked.ToString().ToLower());
        }

        private void chboxShowGrid_Click(object sender, RoutedEventArgs e)
        {
            _xmlSelectedPathProp = string.Format("[@Name='{0}']", "ShowGrid");
            ModifyingOption(chboxShowGrid.IsChecked.ToString().ToLower());
        }

        private void chboxColIDCompact_Click(object sender, RoutedEventArgs e)
        {
            _xmlSelectedPathProp = string.Format("[@Name='{0}']", "ColIDCompact");
            ModifyingOption(chboxColIDCompact.IsChecked.ToString().ToLower());
        }

        /// <summary>
        /// The selected item's text, for example "12", is recorded as the new font size.
        /// </summary>
        private void cboxFontSize_DropDownClosed(object sender, EventArgs e)
        {
            _xmlSelectedPathProp = string.Format("[@Name='{0}']", "PageFontSize");
            ModifyingOption(((ComboBoxItem)cboxFontSize.SelectedItem).Content.ToString());
        }

        private void cboxLineDrawWidth_DropDownClosed(object sender, EventArgs e)
        {
            _xmlSelectedPathProp = string.Format("[@Name='{0}']", "LineDrawWidth");
            ModifyingOption(((ComboBoxItem)cboxLineDrawWidth.SelectedItem).Content.ToString());
        }

        private void chboxShowNotes_Click(object sender, RoutedEventArgs e)
        {
            _xmlSelectedPathProp = string.Format("[@Name='{0}']", "ShowNote");
            ModifyingOption(chboxShowNotes.IsChecked.ToString().ToLower());
        }

        private void chboxHorizontalMode_Click(object sender, RoutedEventArgs e)
        {
            _xmlSelectedPathProp = string.Format("[@Name='{0}']", "HorizontalMode");
            ModifyingOption(chboxHorizontalMode.IsChecked.ToString().ToLower());
        }

        /// <summary>
        /// Adds the property predicate to the current path, records the change in both the visible
        /// list and the dictionary, and then restores _xmlSelectedPath so that the next option
        /// still starts from the section or column path.
        /// </summary>
        private void ModifyingOption(string value)
        {
            string curPath = _xmlSelectedPath;
            _xmlSelectedPath += _xmlSelectedPathProp;

            // The path is split on '/', and the quoted name is taken from each segment containing
            // "@Name=". For example,
            // "/CONFIG/P[@Name='a']/S[@Name='b']/TABLE/PROPERTY[@Name='IsBold']" gives "a -> b ->
            // IsBold -> ".
            string[] dirs = _xmlSelectedPath.Split('/');
            foreach (var item in dirs)
            {
                if (item.Contains("@Name="))
                {
                    int beg = item.IndexOf("'", 0) + 1;
                    int end = item.IndexOf("'", beg);
                    string xmlName = item.Substring(beg, end - beg);
                    _xmlSelectedVisualPath += xmlName;
                    _xmlSelectedVisualPath += " -> ";


                }
            }
            // This removes the trailing " -> " (four characters). At least one name is always
            // present, because every caller's property predicate contains "@Name=". The result is
            // a line such as "a -> b -> IsBold = true".
            _xmlSelectedVisualPath = _xmlSelectedVisualPath.Substring(0, _xmlSelectedVisualPath.Length - 4);
            _xmlSelectedVisualPath = _xmlSelectedVisualPath + " = " + value;

            lstChanges.Items.Add(_xmlSelectedVisualPath);
            _xmlSelectedVisualPath = string.Empty;


            // Removing the key before adding it lets a repeated edit overwrite the earlier one
            // instead of throwing on a duplicate key. The visible list, however, keeps a line for
            // every edit.
            if (_dictOptChanges.ContainsKey(_xmlSelectedPath))
            {
                _dictOptChanges.Remove(_xmlSelectedPath);
            }
            _dictOptChanges.Add(_xmlSelectedPath, value);

            _xmlSelectedPath = curPath;
        }

        /// <summary>
        /// Saves only when there are pending changes. It reads the page and section names from the
        /// current selections, so both lists must have a selected item at this point. After saving,
        /// it clears both the dictionary and the visible list.
        /// </summary>
        private void btnSavePrintOpt_Click(object sender, RoutedEventArgs e)
        {
            if (_dictOptChanges.Count > 0)
            {
                string tmpPage = "";
                string tmpSection = "";                
                tmpPage = ((XmlElement)lstviewPages.SelectedItem).Attributes["Name"].Value;
                tmpSection = ((XmlElement)lstviewSections.SelectedItem).Attributes["Name"].Value;

                Utilities.LogUtils.TraceCfgFileAction("--SAVE BUTTON CLICKED--");
                ConfigRead.SaveConfigChanges(_dictOptChanges, tmpPage, tmpSection, _doc);
                MessageBox.Show(ConfigRead.TranslateTagName("CONFIG_SAVED_MSG"), ConfigRead.TranslateTagName("CONFIG_SAVED_TITLE"), MessageBoxButton.OK, MessageBoxImage.Information);
                _dictOptChanges.Clear();
                lstChanges.Items.Clear();
            }
        }

        /// <summary>
        /// Restoring the default is handed entirely to ConfigRead.RestoreBackupFile. Nothing on
        /// this control is reloaded here.
        /// </summary>
        private void btnRestoreDefault_Click(object sender, RoutedEventArgs e)
        {
            ConfigRead.RestoreBackupFile();
        }

        private void btnManageProfile_Click(object sender, RoutedEventArgs e)
        {
            VisualProfileManager vpm = new VisualProfileManager();
            vpm.ShowDialog();
        }

        /// <summary>
        /// Uses the selected page's Name, or an empty string when no page is selected. The profile
        /// change is applied at once through ConfigRead and does not go through the pending change
        /// list.
        /// </summary>
        private void btnProfileExtended_Click(object sender, RoutedEventArgs e)
        {
            var element = (XmlElement)lstviewPages.SelectedItem;
            string xmlName = string.Empty;
            if (element != null)
            {
                xmlName = element.Attributes["Name"].Value;
            }

            ConfigRead.SetProfileExtended(xmlName);
        }

        /// <summary>
        /// Does the same as the extended profile handler, but calls SetProfileCompressed with the
        /// page name.
        /// </summary>
        private void btnProfileCompressed_Click(object sender, RoutedEventArgs e)
        {
            var element = (XmlElement)lstviewPages.SelectedItem;
            string xmlName = string.Empty;
            if (element != null)
            {
                xmlName = element.Attributes["Name"].Value;
            }

            ConfigRead.SetProfileCompressed(xmlName);
        }
    }
}
