/*
 * Runs one DXF export in a small window that shows a translated title and a cancel button. The
 * caller first passes every export setting to FacXmlToDxfInit, which parses the two '|'-separated
 * lists and stores the rest unchanged in fields. Once the window has been rendered, ExportFileDXF
 * hands all stored fields to a new FacXmlToDxfViewModel, makes it the DataContext and starts its
 * export, logging any exception. The cancel button reaches that same view model through
 * DataContext, so the view model is the only state the window and the export share.
 */
using System;
using System.Collections.Generic;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

using NorreRex.ViewModel.FacXmlToDxf;
using ResourceLibrary.Messages;
using GalaSoft.MvvmLight.Messaging;
using NorreRex.Model;

namespace NorreRex.View.FacXmlToDxf
{
    /// <summary>
    /// Interaction logic for FacXmlToDxf.xaml
    /// </summary>
    public partial class FacXmlToDxf : Window
    {
        /// <summary>
        /// Filled by FacXmlToDxfInit from a '|'-separated string and passed to the view model as
        /// this array; stays null until that call.
        /// </summary>
        string[] m_FileNames = null;
        string m_FacXMLInfoFilePath = "";
        /// <summary>
        /// Holds one entry per '|'-separated segment of the itemIndexs argument, in order; for
        /// example "3|7" becomes [3, 7].
        /// </summary>
        List<int> m_itemIndexs = null;
        int m_mntNum;
        string m_fileoutdxf;
        string m_dxfDir;
        string m_fitPicsDir;
        double m_dxfViewsScaleFactor;
        double m_dxfProfileScaleFactor;
        double m_dxfLegendScaleFactor;
        /// <summary>
        /// Unlike the other scale factors this one is a string, and it reaches the view model
        /// unconverted.
        /// </summary>
        string m_dxfLegendDXFAndTileScaleFactor;
        double m_dxfLateralTopRightDXFScaleFactor;
        double m_dxfLateralBottomLeftDXFScaleFactor;
        double m_dxfLateralDistDXFScaleFactor;
        double m_dxfMainMntTrvDXFScaleFactor;
        double m_dxfMainDistDXFScaleFactor;
        int m_dxfLateralVSpaceBtwElem;
        int m_gasketHeight;
        double m_dxfGasketMainMntTrvScaleFactor;
        double m_dxfGasketMainMntTrvRightScaleFactor;
        bool m_showDxfGasketOnMainView;
        bool m_showGasketOnRightMainView;
        int m_shiftLeftGasketOnMainView;
        string m_fontsSize;
        string m_legendFontsSize;
        string m_prefixes;
        int m_UIDShowType;
        int m_dxfViewsType;
        string m_dxfCanvas;
        bool m_assemblingSchema;

        /// <summary>
        /// Only builds the XAML; FacXmlToDxfInit must run before the window is shown, because
        /// OnContentRendered starts the export with whatever the fields hold at that moment.
        /// </summary>
        public FacXmlToDxf()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Sets the translated labels, then copies the settings into fields; it catches nothing, so
        /// a parsing error reaches the caller and leaves every field after m_itemIndexs unassigned.
        /// </summary>
        public void FacXmlToDxfInit(string _FacXMLInfoFilePath,
                                    string FileNames,
                                    string itemIndexs,
                                    int mntNum,
                                    string fileoutdxf,
                                    string dxfDir,
                                    string fitPicsDir,
                                    double dxfViewsScaleFactor,
                                    double dxfProfileScaleFactor,
                                    double dxfLegendScaleFactor,
                                    int dxfViewsType,
                                    string dxfCanvas,
                                    string fontsSize,
                                    string prefixes,
                                    int UIDShowType,
                                    double dxfLateralTopRightDXFScaleFactor,
                                    double dxfLateralBottomLeftDXFScaleFactor,
                                    double dxfLateralDistDXFScaleFactor,
                                    double dxfMainMntTrvDXFScaleFactor,
                                    double dxfMainDistDXFScaleFactor,
                                    int dxfLateralVSpaceBtwElem,
                                    string dxfLegendDXFAndTileScaleFactor, string legendFontsSize,
                                    int gasketHeight,
                                    double dxfGasketMainMntTrvScaleFactor,
                                    double dxfGasketMainMntTrvRightScaleFactor,
                                    bool showDxfGasketOnMainView,
                                    bool showGasketOnRightMainView,
                                    int shiftLeftGasketOnMainView,
                                    bool assemblingSchema
                                    )
        {
            FppLogManager.LogManager.InitLog("ExportFileDXF");
            cancelBtn.Content = FppTranslator.FppTranslatorMsg.GetValue("ANNULLA", true);
            titleDxf.Content = FppTranslator.FppTranslatorMsg.GetValue("SCRITTURA_FILE_DXF", true);
            m_FacXMLInfoFilePath = _FacXMLInfoFilePath;

            // String.Split keeps empty segments, so "a||b" yields three names with an empty middle
            // one; a null FileNames throws before any list is built.
            m_FileNames = FileNames.Split('|');

            m_itemIndexs = new List<int>();

            foreach (string stri in itemIndexs.Split('|'))
            {
                // Int32.Parse throws FormatException for an empty or non-numeric segment (an empty
                // argument or a trailing '|' gives one) and OverflowException beyond the int
                // range; m_itemIndexs then holds only the entries parsed so far.
                int indexitem = Int32.Parse(stri);

                m_itemIndexs.Add(indexitem);
            }

            m_mntNum = mntNum;

            m_fileoutdxf = fileoutdxf;
            m_dxfDir = dxfDir;
            m_fitPicsDir = fitPicsDir;
            m_dxfViewsScaleFactor = dxfViewsScaleFactor;
            m_dxfProfileScaleFactor = dxfProfileScaleFactor;
            m_dxfLegendScaleFactor = dxfLegendScaleFactor;
            m_dxfLateralTopRightDXFScaleFactor = dxfLateralTopRightDXFScaleFactor;
            m_dxfLateralBottomLeftDXFScaleFactor = dxfLateralBottomLeftDXFScaleFactor;
            m_dxfLateralDistDXFScaleFactor = dxfLateralDistDXFScaleFactor;
            m_dxfMainMntTrvDXFScaleFactor = dxfMainMntTrvDXFScaleFactor;
            m_dxfMainDistDXFScaleFactor = dxfMainDistDXFScaleFactor;
            m_dxfLateralVSpaceBtwElem = dxfLateralVSpaceBtwElem;
            m_gasketHeight = gasketHeight;
            m_dxfGasketMainMntTrvScaleFactor = dxfGasketMainMntTrvScaleFactor;
            m_dxfGasketMainMntTrvRightScaleFactor = dxfGasketMainMntTrvRightScaleFactor;
            m_showDxfGasketOnMainView = showDxfGasketOnMainView;
            m_showGasketOnRightMainView = showGasketOnRightMainView;
            m_shiftLeftGasketOnMainView = shiftLeftGasketOnMainView;
            m_dxfLegendDXFAndTileScaleFactor = dxfLegendDXFAndTileScaleFactor;
            m_legendFontsSize = legendFontsSize;
            m_fontsSize = fontsSize;
            m_dxfViewsType = dxfViewsType;
            m_dxfCanvas = dxfCanvas;
            m_prefixes = prefixes;
            m_UIDShowType = UIDShowType;
            m_assemblingSchema = assemblingSchema;
        }


        /// <summary>
        /// Builds the view model from the stored fields and runs its export; an exception from
        /// either step is logged with its message only and is not rethrown, so the caller is not
        /// told of it.
        /// </summary>
        public void ExportFileDXF()
        {
            try
            {
                // Arguments are positional and their order differs from FacXmlToDxfInit's (here
                // the legend tile factor follows the legend scale factor and legendFontsSize sits
                // before prefixes); many share the type double, int or string, so a misplaced
                // argument still compiles.
                var PageVM = new FacXmlToDxfViewModel(
                                                      m_FacXMLInfoFilePath,
                                                      m_FileNames,
                                                      m_itemIndexs,
                                                      m_mntNum,
                                                      m_fileoutdxf,
                                                      m_dxfDir,
                                                      m_fitPicsDir,
                                                      m_dxfViewsScaleFactor,
                                                      m_dxfProfileScaleFactor,
                                                      m_dxfLegendScaleFactor,
                                                      m_dxfLegendDXFAndTileScaleFactor,
                                                      m_dxfViewsType,
                                                      m_dxfCanvas,
                                                      m_fontsSize,
                                                      m_legendFontsSize,
                                                      m_prefixes,
                                                      m_UIDShowType,
                                                      m_dxfLateralTopRightDXFScaleFactor,
                                                      m_dxfLateralBottomLeftDXFScaleFactor,
                                                      m_dxfLateralDistDXFScaleFactor,
                                                      m_dxfMainMntTrvDXFScaleFactor,
                                                      m_dxfMainDistDXFScaleFactor,
                                                      m_dxfLateralVSpaceBtwElem,
                                                      m_gasketHeight,
                                                      m_dxfGasketMainMntTrvScaleFactor,
                                                      m_dxfGasketMainMntTrvRightScaleFactor,
                                                      m_showDxfGasketOnMainView,
                                                      m_showGasketOnRightMainView,
                                                      m_shiftLeftGasketOnMainView,
                                                      m_assemblingSchema);

                // Assigned before ExportDXF starts, so the bindings and cancelBtn_Click find this
                // view model through DataContext.
                this.DataContext = PageVM;

                PageVM.ExportDXF();
            }
            catch (Exception e)
            {
                FppLogManager.LogManager.WriteLogException(String.Format("(ExportFileDXF) - EXCEPTION: {0}", e.Message));
            }
           
        }

        /// <summary>
        /// The export starts only after the first render, so the translated title and cancel text
        /// set by FacXmlToDxfInit are already on screen; WPF raises this event once per window.
        /// </summary>
        protected override void OnContentRendered(EventArgs e)
        {
            base.OnContentRendered(e);

            ExportFileDXF();
        }

        private void cancelBtn_Click(object sender, RoutedEventArgs e)
        {
            // DataContext holds the view model only after ExportFileDXF has assigned it.
            FacXmlToDxfViewModel viewModel = this.DataContext as FacXmlToDxfViewModel;
            // Cancelling only raises a flag; the export stops at its next check and raises
            // CloseSignal, which closes the window.
            viewModel.Cancelled = true;
        }
    }
}
