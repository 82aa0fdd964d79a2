/*
 * Fills one job-list page and reacts to its selections. LoadData sets the page name and reads the
 * options once, filling ListPieces through DataManager. It then builds the grid columns from
 * VCConfig.cfg, binds ListPieces and ListBars and shows the totals, so DataManager and
 * MachineWorkPath or listMachinePaths must be set before it runs for options and machines to
 * appear. Changing an option saves it and rebuilds ListPieces through ApplyOptions. Selecting a
 * piece fills the profile picture and machinings grid; on the 3D tab it also writes the piece to a
 * temp XML registered in NcListManager and loads it into the single preview control.
 */
using AxCAMplusPreviewLib;
using BrareRel;
using CalreRex.Model;
using CalreRex.Util;
using DorraLor.Core.FPPro;
using FppLogManager;
using FppTranslator;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

namespace CalreRex
{
    /// <summary>
    /// One page of the job lists window: the list of pieces on top (columns from VCConfig.cfg),
    /// below it the totals and print buttons, the optimised bars, the profile picture, and on the
    /// right the machinings of the selected piece with the CAMplus preview.
    /// </summary>
    public partial class VCTabItem : UserControl
    {
        /// <summary>
        /// Config section holding the page's cut mode, measure reference and list orders.
        /// </summary>
        private const string SECTION_OPTIONS = "PAGEOPTIONS";
        /// <summary>
        /// Config section listing the pieces grid columns with their positions.
        /// </summary>
        private const string SECTION_BODY = "BODY";
        /// <summary>
        /// Config section listing the bars grid columns.
        /// </summary>
        private const string SECTION_PROFILE = "TABLEPROFILE";
        /// <summary>
        /// Only this page and PAGE_FIT get options from LoadOptions; on other pages the options
        /// flag stays unset.
        /// </summary>
        private const string PAGE_LSTA = "PAGEUNOPTCUTTINGLIST";
        private const string PAGE_FIT = "PAGEFITTINGSLIST";

        // Column name in VCConfig.cfg -> property of the piece shown in it.
        private static readonly Dictionary<string, string> PieceColumns = new Dictionary<string, string>()
        {
            { ConfigColPieceTitle.ANGOLO_2, "Angolo" }, { ConfigColPieceTitle.ANTEPRIMA, "ImmagineProfilo" },
            { ConfigColPieceTitle.ARCO, "Arco" }, { ConfigColPieceTitle.CODICE_COLORE, "CodiceColore" },
            { ConfigColPieceTitle.CODICE_3, "Codice" }, { ConfigColPieceTitle.TRATTAMENTO_COLORE, "TrattamentoColore" },
            { ConfigColPieceTitle.CLASSE, "Classe" }, { ConfigColPieceTitle.DESCRIZIONE_6, "Descrizione" },
            { ConfigColPieceTitle.ID, "Id" }, { ConfigColPieceTitle.IDL_MQ, "IdlMq" },
            { ConfigColPieceTitle.LUNGHEZZA, "Lunghezza" }, { ConfigColPieceTitle.MARCA, "Marca" },
            { ConfigColPieceTitle.MISURA_2, "Misura" }, { ConfigColPieceTitle.MISURE_LXH, "MisureLxH" },
            { ConfigColPieceTitle.NUMERO_3, "Numero" }, { ConfigColPieceTitle.PERIMETRO_2, "Perimetro" },
            { ConfigColPieceTitle.PESO, "Peso" }, { ConfigColPieceTitle.PESO_TOTALE_2, "PesoTotale" },
            { ConfigColPieceTitle.PESO_UNITARIO, "PesoUnitario" }, { ConfigColPieceTitle.PEZZO, "Pezzo" },
            { ConfigColPieceTitle.QT, "Qt" }, { ConfigColPieceTitle.INGOMBRO_MASSIMO, "IngombroMassimo" },
            { ConfigColPieceTitle.QUANTITA, "Quantita" }, { ConfigColPieceTitle.TIPO_2, "Tipo" },
            { ConfigColPieceTitle.VOCE_3, "Voce" }, { ConfigColPieceTitle.SVILUPPO_ABR, "Sviluppo" },
            { ConfigColPieceTitle.RGGIO_ARC_ABR, "Raggio" }, { ConfigColPieceTitle.CORDA_ARC, "Corda" },
            { ConfigColPieceTitle.TIPO_ACC, "TipoAccessorio" }, { ConfigColPieceTitle.LAVORAZIONI, "ContieneLavorazioni" },
            { ConfigColPieceTitle.LAYER, "SelectedLayer" },
        };

        // Column name in VCConfig.cfg -> property of the optimised bar shown in it.
        private static readonly Dictionary<string, string> BarColumns = new Dictionary<string, string>()
        {
            { ConfigColProfileTitle.ID_BARRE, "IdBarra" }, { ConfigColProfileTitle.CODICE, "Codice" },
            { ConfigColProfileTitle.CODICE_ALT, "CodiceAlt" }, { ConfigColProfileTitle.DESCRIZIONE, "Descrizione" },
            { ConfigColProfileTitle.LUNGH_BARRA, "LunghezzaBarra" }, { ConfigColProfileTitle.NUMERO_BARRE_2, "NumeroBarre" },
            { ConfigColProfileTitle.OPTBARIMAGE, "Grafico" }, { ConfigColProfileTitle.SCARTO_RECUPERABILE, "Recupera" },
            { ConfigColProfileTitle.SCARTO_A_PERDERE, "Perdere" }, { ConfigColProfileTitle.UTILIZZO, "Utilizzo" },
            { ConfigColProfileTitle.SERIE_3, "Serie" }, { ConfigColProfileTitle.TRATTAMENTO_INT, "TrattamentoInt" },
            { ConfigColProfileTitle.TRATTAMENTO_EST, "TrattamentoEst" },
        };

        /// <summary>
        /// Empty until LoadData; SaveColumnsPosition does nothing while it is empty.
        /// </summary>
        private string _page = string.Empty;
        /// <summary>
        /// Created lazily by GetPreview and reused by the 3D tab and by the machining double click.
        /// </summary>
        private AxCAMplusPreview _preview;
        // The options are read once, when the page first loads; until then their changes are not saved.
        private bool _optionsLoaded;
        /// <summary>
        /// Read by LoadOptions on each LoadData and used by AddColumn only when a column is built,
        /// so existing columns keep the converter they were made with.
        /// </summary>
        private bool _inchFraction;

        /// <summary>
        /// The window's data layer, which rebuilds the page's lists in the chosen order and filter.
        /// </summary>
        public VCDataManager DataManager { get; set; }

        /// <summary>
        /// Same instance for the page's life: ApplyOptions clears and refills it, so grids bound to
        /// it are rebound to see the change.
        /// </summary>
        public List<PieceData> ListPieces { get; } = new List<PieceData>();
        /// <summary>
        /// Filled by the caller before LoadData; the bars tab shows only when it holds rows.
        /// </summary>
        public List<BarData> ListBars { get; } = new List<BarData>();
        public Dictionary<EnumCutMode, string> DictCutMode { get; set; }
        public Dictionary<EnumMeasureRef, string> DictMeasRef { get; set; }
        public string MachineWorkPath { get; set; }
        public string HwndTitleMessage { get; set; }
        /// <summary>
        /// When null, LoadData offers one machine built from MachineWorkPath with an empty name and
        /// LDT path.
        /// </summary>
        public List<MachinePaths> listMachinePaths;

        /// <summary>
        /// The cut mode and measure reference saved for this page: the window saves them when its
        /// combos change and reloads the lists with them.
        /// </summary>
        public EnumCutMode CurrCutMode
        {
            // Read from the config on every access, so it follows the latest saved value.
            get { return (EnumCutMode)VCConfigUtils.GetCutMode(_page, SECTION_OPTIONS); }
        }

        public EnumMeasureRef CurrMeasRef
        {
            get { return (EnumMeasureRef)VCConfigUtils.GetMeasureRef(_page, SECTION_OPTIONS); }
        }

        /// <summary>
        /// The machinings columns are fixed here, unlike the page columns that LoadData builds from
        /// the config.
        /// </summary>
        public VCTabItem()
        {
            InitializeComponent();
            tabTotals.Header = FppTranslatorMsg.GetValue("TOTALE", "");
            tabBars.Header = FppTranslatorMsg.GetValue("PAGEOPTRESULTS", "");
            tabPicture.Header = FppTranslatorMsg.GetValue("ANTEPRIMA", "");
            tabMachinings.Header = FppTranslatorMsg.GetValue("LAVORAZIONI", "");
            tab3D.Header = "3D";
            btnPrint.Content = FppTranslatorMsg.GetValue("STAMPA", "");
            AddColumn(dgMachinings, ConfigColMacTitle.MACCHINA, "Macchina");
            AddColumn(dgMachinings, ConfigColMacTitle.LAVORAZIONI, "Lavorazioni");
            AddColumn(dgMachinings, ConfigColMacTitle.QUOTA, "Quota");
            AddColumn(dgMachinings, ConfigColMacTitle.DESCR, "Descrizione");
        }

        /// <summary>
        /// Shows the page: pieces with the columns configured for it, the totals (none for the
        /// fittings) and, on the optimised page, the bars.
        /// </summary>
        public void LoadData(string page, string jobName, PageData totals)
        {
            // Any failure is logged with the page name and rethrown to the caller.
            try
            {
                _page = page;
                // Runs before the columns are built because it sets _inchFraction, which AddColumn
                // reads; on the first load of an options page with a data layer it also fills
                // ListPieces.
                LoadOptions();
                RowRoot0.FontSize = VCConfigUtils.GetFontSize();
                // Cleared so a second LoadData does not add the columns again.
                RowRoot0.Columns.Clear();
                // Columns follow the config's col order and titles missing from PieceColumns are
                // skipped: entries ID at 1, CODICE_3 at 0 and an unknown title give the columns
                // for CODICE_3 then ID.
                foreach (ColFields cf in VCConfigUtils.ReadColumnsData(page, SECTION_BODY).OrderBy(x => x.col))
                {
                    string path;
                    if (PieceColumns.TryGetValue(cf.title, out path))
                        AddColumn(RowRoot0, cf.title, path);
                }
                // Setting null first makes the grid re-read the same list instance, which raises
                // no change events of its own.
                RowRoot0.ItemsSource = null;
                RowRoot0.ItemsSource = ListPieces;

                // With no bars the tab's visibility is left as it was.
                if (ListBars.Count > 0)
                {
                    tabBars.Visibility = Visibility.Visible;
                    dgBars.Columns.Clear();
                    foreach (ColFields cf in VCConfigUtils.ReadColumnsData(page, SECTION_PROFILE).OrderBy(x => x.col))
                    {
                        string path;
                        if (BarColumns.TryGetValue(cf.title, out path))
                            AddColumn(dgBars, cf.title, path);
                    }
                    dgBars.ItemsSource = null;
                    dgBars.ItemsSource = ListBars;
                }

                // On the first load of the cutting-list page this replaces the data layer's totals
                // that ApplyOptions just showed with the ones passed in; later option changes show
                // the data layer's again.
                ShowTotals(totals);

                cmboxMachine.ItemsSource = listMachinePaths ?? new List<MachinePaths>() { new MachinePaths(string.Empty, MachineWorkPath, string.Empty) };
                // Raises the machine selection, which redraws the preview only if the 3D tab is
                // selected.
                cmboxMachine.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                LogManager.WriteLogException("VCTabItem.LoadData(" + page + ") --> " + ex.Message + "\n\t--> " + ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Offers the options that the data layer prepares for the page (length and pieces order,
        /// class grouping and piece type for the profiles, fitting type for the fittings) with their
        /// saved values, and builds the lists with them.
        /// </summary>
        private void LoadOptions()
        {
            // Every page reads it: the measure columns built after this follow it.
            _inchFraction = VCConfigUtils.GetInchFraction();
            // _inchFraction is read before this so every load refreshes it; without a data layer
            // no options are shown and ListPieces is left as the caller filled it.
            if (_optionsLoaded || DataManager == null)
                return;
            // Pages other than these two return before the panel is shown and the flag is set, so
            // Options_Changed does nothing on them.
            if (_page == PAGE_LSTA)
            {
                cmbLenOrder.ItemsSource = DataManager.DictLenOrder;
                cmbLenOrder.SelectedValue = (EnumLengthOrder)VCConfigUtils.GetLengthOrder(_page, SECTION_OPTIONS);
                cmbPieceOrder.ItemsSource = DataManager.DictPieceOrder;
                cmbPieceOrder.SelectedValue = (EnumPiecesOrder)VCConfigUtils.GetPiecesOrder(_page, SECTION_OPTIONS);
                cmbPieceType.ItemsSource = DataManager.DictPieceType;
                // Same key that ApplyOptions falls back to when no piece type is selected.
                cmbPieceType.SelectedValue = "TUTTI_3";
                chkOrderByClass.Content = FppTranslatorMsg.GetValue(ConfigColPieceTitle.CLASSE, "");
                chkOrderByClass.IsChecked = VCConfigUtils.GetOrderByClass(_page, SECTION_OPTIONS);
                cmbFitType.Visibility = Visibility.Collapsed;
            }
            else if (_page == PAGE_FIT)
            {
                cmbFitType.ItemsSource = DataManager.DictFitType;
                cmbFitType.SelectedValue = "TUTTI_3";
                // The fittings page keeps only its fitting type choice.
                cmbLenOrder.Visibility = cmbPieceOrder.Visibility = cmbPieceType.Visibility = chkOrderByClass.Visibility = Visibility.Collapsed;
            }
            else
                return;
            panOptions.Visibility = Visibility.Visible;
            // Set only after the combos are filled: Options_Changed does nothing until then, so
            // the selections made above are neither saved nor applied one at a time.
            _optionsLoaded = true;
            // Builds ListPieces once with all the options set.
            ApplyOptions();
        }

        /// <summary>
        /// Saves the cutting-list options to the config, then rebuilds the list; on the fittings
        /// page nothing is saved and only the fitting type is applied.
        /// </summary>
        private void Options_Changed(object sender, RoutedEventArgs e)
        {
            if (!_optionsLoaded)
                return;
            if (_page == PAGE_LSTA)
            {
                // The type checks skip saving while a combo has no selection.
                if (cmbLenOrder.SelectedValue is EnumLengthOrder)
                    VCConfigUtils.SetLengthOrder(_page, SECTION_OPTIONS, (int)cmbLenOrder.SelectedValue);
                if (cmbPieceOrder.SelectedValue is EnumPiecesOrder)
                    VCConfigUtils.SetPiecesOrder(_page, SECTION_OPTIONS, (int)cmbPieceOrder.SelectedValue);
                // Comparing with true maps an unset check box, whose IsChecked is null, to false.
                VCConfigUtils.SetOrderByClass(_page, SECTION_OPTIONS, chkOrderByClass.IsChecked == true);
            }
            ApplyOptions();
            // Rebinding to the full list also drops any filter a selected bar put on the grid.
            RowRoot0.ItemsSource = null;
            RowRoot0.ItemsSource = ListPieces;
        }

        /// <summary>
        /// Rebuilds the page's list through the data layer with the options shown.
        /// </summary>
        private void ApplyOptions()
        {
            // Always read from the cutting-list page's section, also when the fittings page is
            // built.
            bool ignoreLabel = VCConfigUtils.GetIgnoreItemLabel(PAGE_LSTA, SECTION_OPTIONS);
            ListPieces.Clear();
            if (_page == PAGE_LSTA)
            {
                // Empty combos fall back to CRESCENTE and CODICE.
                DataManager.currLenOrder = cmbLenOrder.SelectedValue is EnumLengthOrder ? (EnumLengthOrder)cmbLenOrder.SelectedValue : EnumLengthOrder.CRESCENTE;
                DataManager.currPieceOrder = cmbPieceOrder.SelectedValue is EnumPiecesOrder ? (EnumPiecesOrder)cmbPieceOrder.SelectedValue : EnumPiecesOrder.CODICE;
                DataManager.currOrderByClass = chkOrderByClass.IsChecked == true;
                DataManager.currPieceType = (string)cmbPieceType.SelectedValue ?? "TUTTI_3";
                DataManager.ReloadtDataListsLSTA();
                // The merged rows of an ignored item label are built by the full rebuild.
                if (ignoreLabel)
                    DataManager.InitDataLists(true);
                // Copies the rebuilt pieces into the page's own list and shows the data layer's
                // cutting-list totals.
                ListPieces.AddRange(DataManager.ListPiecesLSTA);
                ShowTotals(DataManager.TotalsLST);
            }
            else
            {
                DataManager.currFitType = (string)cmbFitType.SelectedValue ?? "TUTTI_3";
                // The fittings list is always rebuilt in full, passing the ignore-label setting.
                DataManager.InitDataLists(ignoreLabel);
                ListPieces.AddRange(DataManager.ListPiecesFIT);
            }
        }

        /// <summary>
        /// Stores the order in which the user left the columns of the pieces list.
        /// </summary>
        public void SaveColumnsPosition()
        {
            if (_page.Length == 0)
                return;
            // Tag holds the untranslated config title set by AddColumn; dragging the CODICE_3
            // column to the front stores that title with position "0".
            foreach (DataGridColumn col in RowRoot0.Columns)
                VCConfigUtils.SetColPosition(_page, (string)col.GetValue(FrameworkElement.TagProperty), col.DisplayIndex.ToString());
        }

        private void AddColumn(DataGrid grid, string title, string path)
        {
            DataGridColumn col;
            // These two paths hold pictures, shown in an image cell at their own size instead of
            // as text.
            if (path == "ImmagineProfilo" || path == "Grafico")
            {
                FrameworkElementFactory img = new FrameworkElementFactory(typeof(Image));
                img.SetBinding(Image.SourceProperty, new Binding(path));
                img.SetValue(Image.StretchProperty, System.Windows.Media.Stretch.None);
                col = new DataGridTemplateColumn() { CellTemplate = new DataTemplate() { VisualTree = img } };
            }
            else
            {
                Binding binding = new Binding(path);
                // Measures in inch fractions where the settings ask for them.
                if (_inchFraction && (path == "Misura" || path == "Lunghezza" || path == "MisureLxH"))
                    binding.Converter = new InchFractionConverter();
                col = new DataGridTextColumn() { Binding = binding };
            }
            // The header is translated while Tag keeps the config title that SaveColumnsPosition
            // writes back.
            col.Header = FppTranslatorMsg.GetValue(title, "");
            col.SetValue(FrameworkElement.TagProperty, title);
            grid.Columns.Add(col);
        }

        private void ShowTotals(PageData totals)
        {
            // Rows are rebuilt from scratch each time; null totals leave the panel empty.
            gridTotals.Children.Clear();
            gridTotals.RowDefinitions.Clear();
            if (totals == null)
                return;
            var rows = new List<KeyValuePair<string, string>>()
            {
                new KeyValuePair<string, string>("RIFERIMENTO_MISURA", totals.ModoRiferimento),
                new KeyValuePair<string, string>(ConfigColProfileTitle.NUMERO_PEZZI, totals.NumeroPezzi),
                new KeyValuePair<string, string>(ConfigColProfileTitle.LUNGHEZZA_TOTALE, totals.LunghezzaTotale),
                new KeyValuePair<string, string>(ConfigColProfileTitle.PERIMETRO_2, totals.Perimetro),
                new KeyValuePair<string, string>(ConfigColProfileTitle.AREA_TOTALE, totals.Area_totale),
                new KeyValuePair<string, string>(ConfigColProfileTitle.PESO_TOTALE_2, totals.PesoTotale),
                new KeyValuePair<string, string>(ConfigColProfileTitle.UTILIZZO, totals.UtilizzoTotale),
                new KeyValuePair<string, string>(ConfigColProfileTitle.SCARTO_RECUPERABILE, totals.RecuperaTotale),
                new KeyValuePair<string, string>(ConfigColProfileTitle.SCARTO_A_PERDERE, totals.PerdereTotale),
            };
            // Empty values get no row: totals with only NumeroPezzi and PesoTotale give two rows,
            // 0 and 1, in this list's order.
            foreach (var row in rows.Where(x => !string.IsNullOrEmpty(x.Value)))
            {
                gridTotals.RowDefinitions.Add(new RowDefinition() { Height = GridLength.Auto });
                TextBlock name = new TextBlock() { Text = FppTranslatorMsg.GetValue(row.Key, "") + ":", Margin = new Thickness(2, 2, 8, 2) };
                TextBlock value = new TextBlock() { Text = row.Value, FontWeight = FontWeights.Bold, Margin = new Thickness(2) };
                // The row index is that of the definition just added, so the name and the value
                // share it, in columns 0 and 1.
                Grid.SetRow(name, gridTotals.RowDefinitions.Count - 1);
                Grid.SetRow(value, gridTotals.RowDefinitions.Count - 1);
                Grid.SetColumn(value, 1);
                gridTotals.Children.Add(name);
                gridTotals.Children.Add(value);
            }
        }

        private void RowRoot0_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            PieceData piece = RowRoot0.SelectedItem as PieceData;
            // Clearing the selection empties the picture and the machinings grid.
            imgProfile.Source = piece == null ? null : piece.ImmagineProfiloGrande;
            dgMachinings.ItemsSource = piece == null ? null : piece.Lavorazioni;
            // ShowPreview returns at once unless the 3D tab is selected.
            ShowPreview();
        }

        /// <summary>
        /// Selecting a bar row (one per profile) shows only the pieces cut from that profile.
        /// </summary>
        private void dgBars_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            BarData bar = dgBars.SelectedItem as BarData;
            // A bar matches pieces on series, treatments and arc, with its Codice compared to the
            // piece's CodiceGrezzo; the filtered rows are a new list, and clearing the bar
            // selection brings back the full ListPieces.
            RowRoot0.ItemsSource = bar == null ? ListPieces : ListPieces.Where(x => x.Serie == bar.Serie && x.CodiceGrezzo == bar.Codice && x.Arco == bar.Arco
                && x.TrattamentoEst == bar.TrattamentoEst && x.TrattamentoInt == bar.TrattamentoInt).ToList();
        }

        private void tab_3d_Lavorazioni_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // SelectionChanged bubbles up from the grids and combos inside the tabs; only the tab
            // control's own change redraws the preview.
            if (e.OriginalSource == tab_3d_Lavorazioni)
                ShowPreview();
        }

        private void cmboxMachine_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ShowPreview();
        }

        /// <summary>
        /// Loads the selected piece into the CAMplus preview with the machinings of the selected
        /// machine. The preview is created the first time it is shown.
        /// </summary>
        private void ShowPreview()
        {
            PieceData piece = RowRoot0.SelectedItem as PieceData;
            // Needs a selected piece, the 3D tab in view and a machine; otherwise nothing changes.
            if (piece == null || !tab3D.IsSelected || !(cmboxMachine.SelectedItem is MachinePaths))
                return;
            try
            {
                MachinePaths mp = (MachinePaths)cmboxMachine.SelectedItem;
                AxCAMplusPreview preview = GetPreview();
                preview.WorkPath = mp.pathWork;
                preview.LDTPath = mp.pathLDT;
                // One file name per page, so each preview of a page overwrites the same file: the
                // fittings page writes VC_PAGEFITTINGSLIST.xml.
                string fileXml = "VC_" + _page + ".xml";
                VCCamPlusUtils.CreateTempXMLFileForCPP(piece, fileXml, mp.machineName);
                string fullPath = Path.Combine(FPProIni.System.TmpPath, fileXml);
                // Registered so NcListManager.Free deletes it; the same path is kept once however
                // often it is written.
                NcListManager.Add(fullPath);
                preview.LoadXML(fullPath, piece.Voce);
                preview.ViewAzimut = VCCamPlusUtils.GetAzimutValue();
                preview.ViewZenit = VCCamPlusUtils.GetZenitValue();
                preview.ZoomAuto();
            }
            catch (Exception ex)
            {
                // Failures are logged and not rethrown, leaving the preview as it was.
                LogManager.WriteLogException("VCTabItem.ShowPreview --> " + ex.Message);
            }
        }

        private AxCAMplusPreview GetPreview()
        {
            // Created on first use and hosted in hostPreview; later calls return the same control.
            if (_preview == null)
            {
                _preview = new AxCAMplusPreview();
                hostPreview.Child = _preview;
            }
            return _preview;
        }

        /// <summary>
        /// A double click on a machining opens its LDT/LDX file in CAMplus.
        /// </summary>
        private void dgMachinings_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            PieceData piece = RowRoot0.SelectedItem as PieceData;
            MacData mac = dgMachinings.SelectedItem as MacData;
            if (piece == null || mac == null)
                return;
            try
            {
                // The preview control is created here even if the 3D tab was never shown, because
                // RunCamPlus is given it.
                AxCAMplusPreview preview = GetPreview();
                // Without a selected machine the preview keeps the LDT path it last had.
                if (cmboxMachine.SelectedItem is MachinePaths)
                    preview.LDTPath = ((MachinePaths)cmboxMachine.SelectedItem).pathLDT;
                VCCamPlusUtils.RunCamPlus(mac, piece, preview);
            }
            catch (Exception ex)
            {
                LogManager.WriteLogException("VCTabItem.dgMachinings_MouseDoubleClick --> " + ex.Message);
            }
        }

        private void btnPrint_Click(object sender, RoutedEventArgs e)
        {
            PrintDialog pd = new PrintDialog();
            // Prints only the pieces grid, titled with HwndTitleMessage or else the page name.
            if (pd.ShowDialog() == true)
                pd.PrintVisual(RowRoot0, HwndTitleMessage ?? _page);
        }
    }

    /// <summary>
    /// Shows a measure in inches as inch fractions.
    /// </summary>
    internal class InchFractionConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                // Null stays null; a value the parser rejects is shown as it came.
                return value == null ? null : StringsUtil.parseInchToInchFraction(value.ToString());
            }
            catch (Exception)
            {
                return value;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The converter works one way, from measure to text.
            throw new NotSupportedException();
        }
    }
}
