/*
 * Holds the code-behind of a WPF user control where the user picks which report lists to print and
 * how each one is laid out. Init copies stored values from FPProIni.General,
 * ConfigurationSettings.ArcsListSettings and ConfigRead into checkboxes, radio buttons and labels,
 * and subscribes most Click handlers. After that, each handler writes the changed state back to
 * the same store, often also enabling, disabling or clearing dependent boxes. The public
 * GetValuesIdx_* methods and GetMacQuota turn the currently checked mode and measure-reference
 * radio buttons into column indexes or a machining dimension. A popup hosts a CfgPrintableClassUC
 * built from the accumulated class list, and the apply buttons send its pending changes to the
 * database through QueryHandler.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using System.Collections;
using System.Xml.Linq;
using DorraLor.Core.FPPro;
using DorraLor.FpReport.Wpf.Windows;
using DorraLor.FpReport.Config;
using FppTranslator;
using System.Windows.Controls.Primitives;

namespace DorraLor.FpReport.Wpf.CC {
	/// <summary>
	/// Interaction logic for MainMenuExp.xaml
	/// </summary>
	public partial class MainMenuExp : UserControl
	{
        /// <summary>
        /// Direction flag shared by the three animated toggles (Image_MouseDown, Image_MouseDownOpt
        /// and imgArcsShowConfigMenu_MouseDown). Each one reads it to choose the in or out
        /// storyboard and then flips it, so a click on one toggle changes what the next click on
        /// any of them does.
        /// </summary>
        bool _isExpanded;
        bool isChkClicked_optQT = false;
        bool isChkClicked_QT = false;
        bool isChkClicked_unoVoce = false;

        #region privitae members
        /// <summary>
        /// Translated text of the current cutting-list mode and measure reference. SetCurrTypeMode
        /// and SetCuttingListRefContent keep these in step with lblExpCurrModo and lblExpCurrRef,
        /// and CurrentUnoptCuttingListConfig combines them.
        /// </summary>
        private string _unOptCuttingListcurrMode = string.Empty;
        private string _unOptCuttingListcurrRifMeasure = string.Empty;

        /// <summary>
        /// Machining-list counterparts of the two fields above, kept by SetCurrTypeModeMac and
        /// SetMacListRefContent and combined by CurrentMacListConfig.
        /// </summary>
        private string _macListcurrMode = string.Empty;
        private string _macListcurrRifMeasure = string.Empty;
        /// <summary>
        /// Stays null until Button_Click first runs. The three apply handlers and
        /// CheckIfClassesNotPrintable dereference it, so they rely on the popup having been opened
        /// at least once. Every Button_Click replaces it with a new instance.
        /// </summary>
        CfgPrintableClassUC _nonPrintableClass = null;
        /// <summary>
        /// Distinct class names gathered through ListPrintableClasses. Every new
        /// CfgPrintableClassUC is built from this same list instance.
        /// </summary>
        private List<string> _lstOfPrintableClasses = new List<string>();
        #endregion

        /// <summary>
        /// Starts with the three expanders collapsed and a fixed width of 300. No settings are read
        /// here, so the controls show their XAML state until Init runs.
        /// </summary>
        public MainMenuExp()
		{
			this.InitializeComponent();
            expUnOptcuttingLst.IsExpanded = false;
            expArcList.IsExpanded = false;
            expManufacturingList.IsExpanded = false;
            this.Width = 300;

		}

        /// <summary>
        /// Loads every option from the stored settings into the controls and attaches Click
        /// handlers. Each call adds another subscription to the events it wires, so it should run
        /// once per instance. Setting IsChecked from code raises Checked/Unchecked but never Click,
        /// so the order of assignment and subscription makes no difference. For the same reason,
        /// loading does not write the settings back.
        /// </summary>
        public void Init(Object sender, System.EventArgs e)
        {
            // Each pair below loads a stored flag into its box and then subscribes the handler
            // that copies the box back into the same FPProIni.General property on each user click.
            chkMenuCheckListInstallazione.IsChecked = DorraLor.Core.FPPro.FPProIni.General.CheckListInstallazione;
            chkMenuCheckListInstallazione.Click += chkMenuCheckListInstallazione_Click;

            chkMenuReportFinestreMisure.IsChecked = DorraLor.Core.FPPro.FPProIni.General.ReportFinestreMisure;
            chkMenuReportFinestreMisure.Click += chkMenuReportFinestreMisure_Click;
            chkMenuReportDoghe.IsChecked = DorraLor.Core.FPPro.FPProIni.General.ReportDoghe;
            chkMenuReportDoghe.Click += chkMenuReportDoghe_Click;

            chkMenuDistintaComposti.IsChecked = DorraLor.Core.FPPro.FPProIni.General.DistintaCompostiLst;
            chkMenuDistintaComposti.Click += chkMenuDistintaComposti_Click;

            // The two section flags and the page count are loaded without any Click subscription
            // in Init. chkSectionLstClick, DisegniSezioni_Click and btnSaveSections_Click write
            // them back.
            chkSectionLst.IsChecked = DorraLor.Core.FPPro.FPProIni.General.ShowSections1;
            DISEGNI_STRUTT_SEZIONE.IsChecked = DorraLor.Core.FPPro.FPProIni.General.ShowSections2;
            TxTQtaForPage.Text = DorraLor.Core.FPPro.FPProIni.General.MaxSectPerPage.ToString();


            chkOptRes.IsChecked = DorraLor.Core.FPPro.FPProIni.General.OptResLst;
            chkOptRes.Click += chkOptRes_Click;

            chkGlassLst.IsChecked = DorraLor.Core.FPPro.FPProIni.General.GlassesLst;
            chkGlassLst.Click += chkGlassesLst_Click;


            chkPanLst.IsChecked = DorraLor.Core.FPPro.FPProIni.General.PanelsLst;
            chkPanLst.Click += chkPanLst_Click;

            chkSeparateFromItemGlass.IsChecked = DorraLor.Core.FPPro.FPProIni.General.ItemGlassesLst;
            chkSeparateFromItemGlass.Click += chkSeparateFromItemGlasst_Click;

            chkSeparateFromItemPan.IsChecked = DorraLor.Core.FPPro.FPProIni.General.ItemPanelsLst;
            chkSeparateFromItemPan.Click += chkSeparateFromItemPan_Click;



            chkBarrotillosList.IsChecked = DorraLor.Core.FPPro.FPProIni.General.BarrotillosList;
            chkBarrotillosList.Click += chkBarrotillosList_Click;

            chkAssemblyList.IsChecked = DorraLor.Core.FPPro.FPProIni.General.AssemblyList;
            chkAssemblyList.Click += chkAssemblyList_Click;

            chkFittingsLst.IsChecked = DorraLor.Core.FPPro.FPProIni.General.FittingList;
            chkFittingsLst.Click += chkFittingsLst_Click;
            // FitByClass is loaded here but not subscribed. chkPrintProfilesByClass2_Click is the
            // handler that writes it.
            chkPrintProfilesByClass2.IsChecked = DorraLor.Core.FPPro.FPProIni.General.FitByClass;

            chkListArcs.IsChecked = DorraLor.Core.FPPro.FPProIni.General.ArcList;
            chkListArcs.Click += chkListArcs_Click;

            chkOptCuttingList.IsChecked = DorraLor.Core.FPPro.FPProIni.General.ShowOptCuttingLst;
            chkOptCuttingList.Click += chkOptCuttingList_Click;

            // OptSortMode is a string code. "1" selects descending and "2" ascending. Any other
            // value, including the "3" that rdbOptSortOrder_Click writes, selects bidirectional.
            if (DorraLor.Core.FPPro.FPProIni.General.OptSortMode == "1")
            {
                rdbSortDescendingOpt.IsChecked = true;
            }
            else if (DorraLor.Core.FPPro.FPProIni.General.OptSortMode == "2")
            {
                rdbSortAscendingOpt.IsChecked = true;
            }
            else
            {
                rdbSortBidirectionalOpt.IsChecked = true;
            }

            chkLstVoci.IsChecked = DorraLor.Core.FPPro.FPProIni.General.ShowLstItems;
            chkLstVoci.Click += chkLstVoci_Click;

            chkManufacturingLst.IsChecked = DorraLor.Core.FPPro.FPProIni.General.ManufacturingList;
            chkManufacturingLst.Click += chkManufacturingLst_Click;

            chkUnOptCuttingList.IsChecked = DorraLor.Core.FPPro.FPProIni.General.ShowUnoptCuttingLst;
            chkUnOptCuttingList.Click += chkUnOptCuttingList_Click;



            chkSeparateFromItemLst.IsChecked = DorraLor.Core.FPPro.FPProIni.General.ItemProfilesLst;
            chkSeparateFromItemLst.Click += chkSeparateFromItemLst_Click;

            // rdbTypeMode_Click casts the sender's Tag back to CuttingListMode, so every button
            // wired to that handler needs one of these tags.
            rdbPuntAlta.Click += rdbTypeMode_Click;
            rdbPuntaBassa.Click += rdbTypeMode_Click;
            rdbFresatrice.Click += rdbTypeMode_Click;
            rdbPuntAlta.Tag = DorraLor.Core.FPPro.CuttingListMode.PUNTA_ALTA;
            rdbPuntaBassa.Tag = DorraLor.Core.FPPro.CuttingListMode.PUNTA_BASSA;
            rdbFresatrice.Tag = DorraLor.Core.FPPro.CuttingListMode.FRESATRICE;

            // The label is set from the stored mode first, and the switch then checks the matching
            // radio button. A stored value outside the three cases changes neither the label nor
            // any of the three buttons.
            SetCurrTypeMode(DorraLor.Core.FPPro.FPProIni.General.CuttingListMode);


            switch (DorraLor.Core.FPPro.FPProIni.General.CuttingListMode)
            {
                case CuttingListMode.PUNTA_ALTA:
                    rdbPuntAlta.IsChecked = true;
                    break;
                case CuttingListMode.PUNTA_BASSA:
                    rdbPuntaBassa.IsChecked = true;
                    break;
                case CuttingListMode.FRESATRICE:
                    rdbFresatrice.IsChecked = true;
                    break;
            } // end switch



            // Reference tags work like the mode tags: rdbRifMode_Click casts them back to
            // CuttingListMeasureReference and stores the result.
            rdbAlettaEsterna.Tag = CuttingListMeasureReference.ALETTA_ESTERNA_2;

            rdbAlettaInterna.Tag = CuttingListMeasureReference.ALETTA_INTERNA_2;
            rdbCameraEsterna.Tag = CuttingListMeasureReference.CAMERA_ESTERNA;
            rdbCameraInterna.Tag = CuttingListMeasureReference.CAMERA_INTERNA;
            rdbIngombroMassimo.Tag = CuttingListMeasureReference.INGOMBRO_MASSIMO;


            // As with the mode, the bracketed label is refreshed before the matching reference
            // button is checked. An unlisted reference leaves both untouched.
            SetCuttingListRefContent(DorraLor.Core.FPPro.FPProIni.General.CuttingListReference);



            switch (DorraLor.Core.FPPro.FPProIni.General.CuttingListReference)
            {
                case CuttingListMeasureReference.ALETTA_ESTERNA_2:
                    rdbAlettaEsterna.IsChecked = true;
                    break;
                case CuttingListMeasureReference.CAMERA_ESTERNA:
                    rdbCameraEsterna.IsChecked = true;
                    break;
                case CuttingListMeasureReference.CAMERA_INTERNA:
                    rdbCameraInterna.IsChecked = true;
                    break;
                case CuttingListMeasureReference.ALETTA_INTERNA_2:
                    rdbAlettaInterna.IsChecked = true;
                    break;
                case CuttingListMeasureReference.INGOMBRO_MASSIMO:
                    rdbIngombroMassimo.IsChecked = true;
                    break;
            } // end  switch

            rdbAlettaEsterna.Click += rdbRifMode_Click;
            rdbAlettaInterna.Click += rdbRifMode_Click;
            rdbCameraEsterna.Click += rdbRifMode_Click;
            rdbCameraInterna.Click += rdbRifMode_Click;
            rdbIngombroMassimo.Click += rdbRifMode_Click;

            // Grouping and order are two-way choices. SERIE_IN_AREA checks the utilization button
            // and any other value checks the by-code button. ASCENDING checks the ascending button
            // and any other value checks the descending one.
            if (DorraLor.Core.FPPro.FPProIni.General.CuttingListPiecesSorting == (DorraLor.Core.FPPro.CuttingListPiecesSorting.SERIE_IN_AREA))
            {
                rdbSortByUilization.IsChecked = true;
            }
            else
            {
                rdbSortByCode.IsChecked = true;
            } // end if


            if (DorraLor.Core.FPPro.FPProIni.General.CuttingListOrder == CuttingListSortLength.ASCENDING)
            {
                rdbSortAscending.IsChecked = true;
            }
            else
            {
                rdbSortDecsending.IsChecked = true;
            } // end  if



            // The machining list repeats the cutting-list setup with its own MacListMode and
            // MacListMeasureReference values, buttons, labels and fields. The two lists can
            // therefore hold different modes and references.
            chkMachiningsLst.IsChecked = DorraLor.Core.FPPro.FPProIni.General.ShowMacLst;
            chkMachiningsLst.Click += chkMachiningsLst_Click;
            chkSeparateFromItemMac.IsChecked = DorraLor.Core.FPPro.FPProIni.General.ShowMacLstForItems;
            chkSeparateFromItemMac.Click += chkSeparateFromItemMac_Click;
            rdbPuntAltaMac.Click += rdbTypeModeMac_Click;
            rdbPuntaBassaMac.Click += rdbTypeModeMac_Click;
            rdbFresatriceMac.Click += rdbTypeModeMac_Click;
            rdbPuntAltaMac.Tag = DorraLor.Core.FPPro.MacListMode.PUNTA_ALTA;
            rdbPuntaBassaMac.Tag = DorraLor.Core.FPPro.MacListMode.PUNTA_BASSA;
            rdbFresatriceMac.Tag = DorraLor.Core.FPPro.MacListMode.FRESATRICE;

            SetCurrTypeModeMac(DorraLor.Core.FPPro.FPProIni.General.MacListMode);
            switch (DorraLor.Core.FPPro.FPProIni.General.MacListMode)
            {
                case MacListMode.PUNTA_ALTA:
                    rdbPuntAltaMac.IsChecked = true;
                    break;
                case MacListMode.PUNTA_BASSA:
                    rdbPuntaBassaMac.IsChecked = true;
                    break;
                case MacListMode.FRESATRICE:
                    rdbFresatriceMac.IsChecked = true;
                    break;
            } // end switch

            rdbAlettaEsternaMac.Tag = MacListMeasureReference.ALETTA_ESTERNA_2;

            rdbAlettaInternaMac.Tag = MacListMeasureReference.ALETTA_INTERNA_2;
            rdbCameraEsternaMac.Tag = MacListMeasureReference.CAMERA_ESTERNA;
            rdbCameraInternaMac.Tag = MacListMeasureReference.CAMERA_INTERNA;
            rdbIngombroMassimoMac.Tag = MacListMeasureReference.INGOMBRO_MASSIMO;


            SetMacListRefContent(DorraLor.Core.FPPro.FPProIni.General.MacListReference);

            // Setting sul RadioButton
            switch (DorraLor.Core.FPPro.FPProIni.General.MacListReference)
            {
                case MacListMeasureReference.ALETTA_ESTERNA_2:
                    rdbAlettaEsternaMac.IsChecked = true;
                    break;
                case MacListMeasureReference.CAMERA_ESTERNA:
                    rdbCameraEsternaMac.IsChecked = true;
                    break;
                case MacListMeasureReference.CAMERA_INTERNA:
                    rdbCameraInternaMac.IsChecked = true;
                    break;
                case MacListMeasureReference.ALETTA_INTERNA_2:
                    rdbAlettaInternaMac.IsChecked = true;
                    break;
                case MacListMeasureReference.INGOMBRO_MASSIMO:
                    rdbIngombroMassimoMac.IsChecked = true;
                    break;
            } // end  switch


            rdbAlettaEsternaMac.Click += rdbRifModeMac_Click;

            rdbAlettaInternaMac.Click += rdbRifModeMac_Click;
            rdbCameraEsternaMac.Click += rdbRifModeMac_Click;

            rdbCameraInternaMac.Click += rdbRifModeMac_Click;
            rdbIngombroMassimoMac.Click += rdbRifModeMac_Click;

            if (DorraLor.Core.FPPro.FPProIni.General.MacListPiecesSorting == (DorraLor.Core.FPPro.MacListPiecesSorting.SERIE_IN_AREA))
            {
                rdbSortByUilizationMac.IsChecked = true;
            }
            else
            {
                rdbSortByCodeMac.IsChecked = true;
            } // end if

            if (DorraLor.Core.FPPro.FPProIni.General.MacListOrder == MacListSortLength.ASCENDING)
            {
                rdbSortAscendingMac.IsChecked = true;
            }
            else
            {
                rdbSortDecsendingMac.IsChecked = true;
            } // end if

            // The machining separate-page box is enabled only while printing by class is on.
            // chkPrintProfilesByClasseMac_Click keeps that rule after each click.
            chkPrintProfilesByClassMac.IsChecked = DorraLor.Core.FPPro.FPProIni.General.PrintProfilesByClassMac;
            chkPrintInSeparetePageMac.IsEnabled = chkPrintProfilesByClassMac.IsChecked.Value;
            chkPrintProfilesByClassMac.Click += chkPrintProfilesByClasseMac_Click;
            chkManualMachine.Click += chkManualMachine_Click;
            // ManualMachine is the one box that btndeselall_Click and realSelectAll leave alone,
            // because they skip it by name.
            chkManualMachine.IsChecked = DorraLor.Core.FPPro.FPProIni.General.ManualMachine;

            // The same rule applies to the cutting list, plus an inverse one: chkAccountByClass is
            // enabled only while printing by class is off.
            chkPrintProfilesByClass.IsChecked = DorraLor.Core.FPPro.FPProIni.General.PrintProfilesByClass;
            chkPrintInSeparetePage.IsEnabled = chkPrintProfilesByClass.IsChecked.Value;
            chkAccountByClass.IsEnabled = !chkPrintProfilesByClass.IsChecked.Value;
            chkPrintProfilesByClass.Click += chkPrintProfilesByClasse_Click;

            // Per-item material sub-options are loaded whatever chkForItem holds. chkForItem_Click
            // clears them when per-item printing is turned off.
            chkForItem.IsChecked = DorraLor.Core.FPPro.FPProIni.General.PrintJobMaterialPerItem;
            chkSeparateFromItemProfiles.IsChecked = DorraLor.Core.FPPro.FPProIni.General.PrintJobMPIProfiles;

            chkNoArcs.IsChecked = DorraLor.Core.FPPro.FPProIni.General.PrintJobMPINoArcProfiles;

            // chkNoArcs depends on the separate-profiles box. When that box is on, chkNoArcs is
            // enabled and shows the stored value. When it is off, chkNoArcs is cleared and
            // disabled, while the stored PrintJobMPINoArcProfiles is left untouched here.
            if (chkSeparateFromItemProfiles.IsChecked.Value)
            {
                chkNoArcs.IsChecked = false;
                chkNoArcs.IsEnabled = true;
                chkNoArcs.IsChecked = DorraLor.Core.FPPro.FPProIni.General.PrintJobMPINoArcProfiles;
            }
            else
            {
                chkNoArcs.IsChecked = false;
                chkNoArcs.IsEnabled = false;
            }

            chkSeparateFromItemGlasses.IsChecked = DorraLor.Core.FPPro.FPProIni.General.PrintJobMPIGlasses;
            chkSeparateFromItemPanels.IsChecked = DorraLor.Core.FPPro.FPProIni.General.PrintJobMPIPanels;
            chkSeparateFromItemFittings.IsChecked = DorraLor.Core.FPPro.FPProIni.General.PrintJobMPIFittings;
            chkSeparateFromItemMacs.IsChecked = DorraLor.Core.FPPro.FPProIni.General.PrintJobMPIMachinings;
            // Report type "1" checks rdbMPIRs and forces the five ...LstOne boxes on, which is
            // what rdbMPIRs_Click does. Any other value checks rdbMPIRg and leaves those boxes as
            // they are.
            if (DorraLor.Core.FPPro.FPProIni.General.PrintJobMPITipoResoconto == "1")
            {
                rdbMPIRs.IsChecked = true;
                chkSeparateFromItemLstOne.IsChecked = true;
                chkArcSeparateFromItemLstOne.IsChecked = true;
                chkGlsSeparateFromItemLstOne.IsChecked = true;
                chkPanSeparateFromItemLstOne.IsChecked = true;
                chkFitSeparateFromItemLstOne.IsChecked = true;
            }
            else
            {
                rdbMPIRg.IsChecked = true;
            }

            // The arcs list takes its reference, grouping and order from
            // ConfigurationSettings.ArcsListSettings rather than FPProIni.General. No handlers are
            // attached to these arc buttons in Init. An unlisted reference changes none of the arc
            // reference buttons.
            switch (ConfigurationSettings.ArcsListSettings.MeasureReference)
            {
                case CuttingListMeasureReference.ALETTA_ESTERNA_2:
                    rdbAlettaEsternaArc.IsChecked = true;
                    break;
                case CuttingListMeasureReference.CAMERA_ESTERNA:
                    rdbCameraEsternaArc.IsChecked = true;
                    break;
                case CuttingListMeasureReference.CAMERA_INTERNA:
                    rdbCameraInternaArc.IsChecked = true;
                    break;
                case CuttingListMeasureReference.ALETTA_INTERNA_2:
                    rdbAlettaInternaArc.IsChecked = true;
                    break;
                case CuttingListMeasureReference.INGOMBRO_MASSIMO:
                    rdbIngombroMassimoArc.IsChecked = true;
                    break;
            } // end  switch

            if (ConfigurationSettings.ArcsListSettings.GroupedBy == (DorraLor.Core.FPPro.CuttingListPiecesSorting.SERIE_IN_AREA))
            {
                rdbSortByUilizationArc.IsChecked = true;
            }
            else
            {
                rdbSortByCodeArc.IsChecked = true;
            } // end if


            if (ConfigurationSettings.ArcsListSettings.Order == CuttingListSortLength.ASCENDING)
            {
                rdbSortAscendingArc.IsChecked = true;
            }
            else
            {
                rdbSortDecsendingArc.IsChecked = true;
            } // end  if

            // chkStyleSections is wired to DISEGNI_STR_Click, which writes ShowStyle.
            chkStyleSections.IsChecked = FPProIni.General.ShowStyle;
            chkStyleSections.Click += DISEGNI_STR_Click;

            RFM_PAGINESEPARATE.IsChecked = DorraLor.Core.FPPro.FPProIni.General.ReportFinestreMisurePagineSeparate;

            chkPrintProfilesByClassOpt.IsChecked = DorraLor.Core.FPPro.FPProIni.General.PrintOptProfilesByClass;
            chkAccountByClassOpt.IsChecked = DorraLor.Core.FPPro.FPProIni.General.PrintOptProfilesWeight;

            // RefreshCheckPages can clear and disable the optimized lists when the job has no
            // optimization items, so it runs after those boxes are loaded. The check below marks
            // chkPrintProfilesDivQta only for a named job that has OPT items. That state is not
            // read from settings.
            RefreshCheckPages();
            if (CurrentJob.JobName != "" && CurrentJob.OPTItems.Count > 0)
            {
                chkPrintProfilesDivQta.IsChecked = true;
            }

            chkManufacturingLstShowMAc.IsChecked = FPProIni.General.PrintManufList_Lav;
            chkManufacturingLstEx.IsChecked = FPProIni.General.PrintManufList_Ext;
            // OnlyNumDigits is compared exactly with "YES", the value chkOnlyDigitsId_Click
            // writes. "NO", "yes" or any other text leaves the box unchecked.
            if (FPProIni.General.OnlyNumDigits == "YES")
                chkOnlyDigitsId.IsChecked = true;
            else
                chkOnlyDigitsId.IsChecked = false;

        } // end Init

        /// <summary>
        /// Acts only when the current job has a name. If both OPTItems and OPAItems are empty, it
        /// disables the optimized cutting-list and optimization-result expanders and unchecks their
        /// boxes. That unchecking raises no Click, so ShowOptCuttingLst and OptResLst keep their
        /// stored values. If either list has items, both expanders are re-enabled without restoring
        /// the checks.
        /// </summary>
        public void RefreshCheckPages()
        {
            if (CurrentJob.JobName != "")
            {
                if (CurrentJob.OPTItems.Count == 0 && CurrentJob.OPAItems.Count == 0)
                {
                    expOptcuttingLst.IsEnabled = false;
                    chkOptCuttingList.IsChecked = false;

                    expOptRes.IsEnabled = false;
                    chkOptRes.IsChecked = false;
                }
                else
                {
                    expOptcuttingLst.IsEnabled = true;
                    expOptRes.IsEnabled = true;
                }
            }
        }
        /// <summary>
        /// Turns the checked mode and measure-reference radio buttons into a column index, starting
        /// from 12. That starting value is also returned when no mode or no reference button is
        /// checked. With PuntAlta or Fresatrice, AlettaEsterna, CameraEsterna, CameraInterna and
        /// AlettaInterna map to 3, 2, 1 and 0. With PuntaBassa they map to 6, 7, 8 and 9.
        /// IngombroMassimo gives 12 in both. Example: PuntaBassa with CameraInterna returns 8.
        /// </summary>
        public int GetValuesIdx_Lunghezza(ValuesIdxType Type)
        {
            int Idx = 12;
            switch (Type)
            {
                case ValuesIdxType.CuttingList:
                    if (rdbPuntAlta.IsChecked.Value || rdbFresatrice.IsChecked.Value)
                    {
                        if (rdbAlettaEsterna.IsChecked.Value) Idx = 3;
                        else if (rdbCameraEsterna.IsChecked.Value) Idx = 2;
                        else if (rdbCameraInterna.IsChecked.Value) Idx = 1;
                        else if (rdbAlettaInterna.IsChecked.Value) Idx = 0;
                        else if (rdbIngombroMassimo.IsChecked.Value) Idx = 12;
                    }
                    else if (rdbPuntaBassa.IsChecked.Value)
                    {
                        if (rdbAlettaEsterna.IsChecked.Value) Idx = 6;
                        else if (rdbCameraEsterna.IsChecked.Value) Idx = 7;
                        else if (rdbCameraInterna.IsChecked.Value) Idx = 8;
                        else if (rdbAlettaInterna.IsChecked.Value) Idx = 9;
                        else if (rdbIngombroMassimo.IsChecked.Value) Idx = 12;
                    }
                    break;
                // The arc case reads its mode from the cutting-list mode buttons and only its
                // reference from the ...Arc buttons. It returns 4 rather than 12 for
                // IngombroMassimoArc, but still 12 when no arc reference is checked. Example:
                // Fresatrice with AlettaInternaArc returns 0.
                case ValuesIdxType.CuttingListArc:

                    if (rdbPuntAlta.IsChecked.Value || rdbFresatrice.IsChecked.Value)
                    {
                        if (rdbAlettaEsternaArc.IsChecked.Value) Idx = 3;
                        else if (rdbCameraEsternaArc.IsChecked.Value) Idx = 2;
                        else if (rdbCameraInternaArc.IsChecked.Value) Idx = 1;
                        else if (rdbAlettaInternaArc.IsChecked.Value) Idx = 0;
                        else if (rdbIngombroMassimoArc.IsChecked.Value) Idx = 4;
                    }
                    else if (rdbPuntaBassa.IsChecked.Value)
                    {
                        if (rdbAlettaEsternaArc.IsChecked.Value) Idx = 6;
                        else if (rdbCameraEsternaArc.IsChecked.Value) Idx = 7;
                        else if (rdbCameraInternaArc.IsChecked.Value) Idx = 8;
                        else if (rdbAlettaInternaArc.IsChecked.Value) Idx = 9;
                        else if (rdbIngombroMassimoArc.IsChecked.Value) Idx = 4;
                    }
                    break;
                // The machining case uses only the ...Mac buttons, with the same numbers as the
                // cutting list. Example: PuntAltaMac with CameraEsternaMac returns 2.
                case ValuesIdxType.MachiningsList:
                    if (rdbPuntAltaMac.IsChecked.Value || rdbFresatriceMac.IsChecked.Value)
                    {
                        if (rdbAlettaEsternaMac.IsChecked.Value) Idx = 3;
                        else if (rdbCameraEsternaMac.IsChecked.Value) Idx = 2;
                        else if (rdbCameraInternaMac.IsChecked.Value) Idx = 1;
                        else if (rdbAlettaInternaMac.IsChecked.Value) Idx = 0;
                        else if (rdbIngombroMassimoMac.IsChecked.Value) Idx = 12;
                    }
                    else if (rdbPuntaBassaMac.IsChecked.Value)
                    {
                        if (rdbAlettaEsternaMac.IsChecked.Value) Idx = 6;
                        else if (rdbCameraEsternaMac.IsChecked.Value) Idx = 7;
                        else if (rdbCameraInternaMac.IsChecked.Value) Idx = 8;
                        else if (rdbAlettaInternaMac.IsChecked.Value) Idx = 9;
                        else if (rdbIngombroMassimoMac.IsChecked.Value) Idx = 12;
                    }
                    break;
            } // end  switch

            return Idx;
        } // GetValuesIdx_Lunghezza
        /// <summary>
        /// Returns 0 for PuntAlta or Fresatrice and 6 for PuntaBassa. It stays 0 when no mode is
        /// checked. The arc case reads the cutting-list mode buttons, and the machining case reads
        /// the ...Mac buttons.
        /// </summary>
        public int GetValuesIdx_QuotaTroncatrice(ValuesIdxType Type)
        {
            int Idx = 0;
            switch (Type)
            {
                case ValuesIdxType.CuttingList:
                    if (rdbPuntAlta.IsChecked.Value || rdbFresatrice.IsChecked.Value) Idx = 0;
                    else if (rdbPuntaBassa.IsChecked.Value) Idx = 6;
                    break;
                case ValuesIdxType.CuttingListArc:
                    if (rdbPuntAlta.IsChecked.Value || rdbFresatrice.IsChecked.Value) Idx = 0;
                    else if (rdbPuntaBassa.IsChecked.Value) Idx = 6;
                    break;
                case ValuesIdxType.MachiningsList:
                    if (rdbPuntAltaMac.IsChecked.Value || rdbFresatriceMac.IsChecked.Value) Idx = 0;
                    else if (rdbPuntaBassaMac.IsChecked.Value) Idx = 6;
                    break;
            } // end  switch

            return Idx;
        } // GetValuesIdx_QuotaTroncatrice
        /// <summary>
        /// Left-angle index: 4 for PuntAlta or Fresatrice, 10 for PuntaBassa and 0 when no mode is
        /// checked. Only Fresatrice reacts to ProfileMirroring, and only to the exact value 1,
        /// which moves the index to 5. GetValuesIdx_AngoloDx does the reverse, so a mirrored
        /// profile in Fresatrice mode swaps left and right (left 5, right 4).
        /// </summary>
        public int GetValuesIdx_AngoloSx(ValuesIdxType Type, int ProfileMirroring)
        {
            int Idx = 0;
            switch (Type)
            {
                case ValuesIdxType.CuttingList:
                    if (rdbPuntAlta.IsChecked.Value || rdbFresatrice.IsChecked.Value)
                    {
                        Idx = 4;
                        if (rdbFresatrice.IsChecked.Value && ProfileMirroring == 1)
                        {
                            Idx = 5;
                        }
                    }
                    else if (rdbPuntaBassa.IsChecked.Value)
                    {
                        Idx = 10;
                    }
                    break;

                case ValuesIdxType.CuttingListArc:
                    if (rdbPuntAlta.IsChecked.Value || rdbFresatrice.IsChecked.Value)
                    {
                        Idx = 4;
                        if (rdbFresatrice.IsChecked.Value && ProfileMirroring == 1)
                        {
                            Idx = 5;
                        }
                    }
                    else if (rdbPuntaBassa.IsChecked.Value)
                    {
                        Idx = 10;
                    }
                    break;
                case ValuesIdxType.MachiningsList:
                    if (rdbPuntAltaMac.IsChecked.Value || rdbFresatriceMac.IsChecked.Value)
                    {
                        Idx = 4;
                        if (rdbFresatriceMac.IsChecked.Value && ProfileMirroring == 1)
                        {
                            Idx = 5;
                        }
                    }
                    else if (rdbPuntaBassaMac.IsChecked.Value)
                    {
                        Idx = 10;
                    }
                    break;
            } // end  switch

            return Idx;
        } // GetValuesIdx_AngoloSx
        /// <summary>
        /// Arc variant of the left-angle index, using 10 and 11 instead of 4 and 5. It returns 11
        /// only for CuttingListArc with Fresatrice checked and ProfileMirroring equal to 1. Every
        /// other case returns 10, including other ValuesIdxType values and no checked mode.
        /// </summary>
        public int GetValuesIdx_AngoloSxArc(ValuesIdxType Type, int ProfileMirroring)
        {
            int Idx = 10;
            if (Type == ValuesIdxType.CuttingListArc)
            {
                if (rdbPuntAlta.IsChecked.Value || rdbFresatrice.IsChecked.Value)
                {
                    Idx = 10;
                    if (rdbFresatrice.IsChecked.Value && ProfileMirroring == 1)
                    {
                        Idx = 11;
                    }
                }
                else if (rdbPuntaBassa.IsChecked.Value)
                {
                    Idx = 10;
                }
            }

            return Idx;
        } // GetValuesIdx_AngoloSxArc
        /// <summary>
        /// Right-angle counterpart of GetValuesIdx_AngoloSx: 5 for PuntAlta or Fresatrice, and 4
        /// for a mirrored profile (ProfileMirroring == 1) in Fresatrice mode. It returns 11 for
        /// PuntaBassa and 0 when no mode is checked. Example: MachiningsList with PuntaBassaMac
        /// returns 11 whatever the mirroring.
        /// </summary>
        public int GetValuesIdx_AngoloDx(ValuesIdxType Type, int ProfileMirroring)
        {
            int Idx = 0;
            switch (Type)
            {
                case ValuesIdxType.CuttingList:
                    if (rdbPuntAlta.IsChecked.Value || rdbFresatrice.IsChecked.Value)
                    {
                        Idx = 5;
                        if (rdbFresatrice.IsChecked.Value && ProfileMirroring == 1)
                        {
                            Idx = 4;
                        }
                    }
                    else if (rdbPuntaBassa.IsChecked.Value)
                    {
                        Idx = 11;
                    }
                    break;

                case ValuesIdxType.CuttingListArc:
                    if (rdbPuntAlta.IsChecked.Value || rdbFresatrice.IsChecked.Value)
                    {
                        Idx = 5;
                        if (rdbFresatrice.IsChecked.Value && ProfileMirroring == 1)
                        {
                            Idx = 4;
                        }
                    }
                    else if (rdbPuntaBassa.IsChecked.Value)
                    {
                        Idx = 11;
                    }
                    break;
                case ValuesIdxType.MachiningsList:
                    if (rdbPuntAltaMac.IsChecked.Value || rdbFresatriceMac.IsChecked.Value)
                    {
                        Idx = 5;
                        if (rdbFresatriceMac.IsChecked.Value && ProfileMirroring == 1)
                        {
                            Idx = 4;
                        }
                    }
                    else if (rdbPuntaBassaMac.IsChecked.Value)
                    {
                        Idx = 11;
                    }
                    break;
            } // end  switch

            return Idx;
        } // GetValuesIdx_AngoloDx
        /// <summary>
        /// Mirror image of GetValuesIdx_AngoloSxArc. It returns 10 only for CuttingListArc with
        /// Fresatrice checked and ProfileMirroring equal to 1, and 11 in every other case.
        /// </summary>
        public int GetValuesIdx_AngoloDxArc(ValuesIdxType Type, int ProfileMirroring)
        {
            int Idx = 11;
            if (Type == ValuesIdxType.CuttingListArc)
            {
                if (rdbPuntAlta.IsChecked.Value || rdbFresatrice.IsChecked.Value)
                {
                    Idx = 11;
                    if (rdbFresatrice.IsChecked.Value && ProfileMirroring == 1)
                    {
                        Idx = 10;
                    }
                }
                else if (rdbPuntaBassa.IsChecked.Value)
                {
                    Idx = 11;
                }
            }
            return Idx;
        } // GetValuesIdx_AngoloDxArc
        /// <summary>
        /// Picks one of the record's two dimensions by the machining-list mode. It returns Quote1
        /// for PuntAltaMac or FresatriceMac. It returns Quote2 for PuntaBassaMac, or for
        /// FresatriceMac with ProfileMirroring equal to 1. With no mode checked it returns 0.0
        /// without reading mac; otherwise mac must not be null.
        /// </summary>
        public double GetMacQuota(DorraLor.Core.FPPro.App_Mac_Record mac, int ProfileMirroring)
        {
            double Quota = 0.0;

            if (rdbPuntAltaMac.IsChecked.Value || rdbFresatriceMac.IsChecked.Value)
            {
                Quota = mac.Quote1;
                if (rdbFresatriceMac.IsChecked.Value && ProfileMirroring == 1)
                {
                    Quota = mac.Quote2;
                }
            }
            else if (rdbPuntaBassaMac.IsChecked.Value)
            {
                Quota = mac.Quote2;
            }

            return Quota;
        } // GetMacQuota

        /// <summary>
        /// handlers
        /// </summary>
        #region handlers
        private void chkPrintProfilesByClasse_Click(object sender, RoutedEventArgs e)
        {
            // Stores the by-class choice. The separate-page box is then enabled only while
            // by-class is on, and chkAccountByClass only while it is off. chkAccountByClass ends
            // unchecked in both branches. The separate-page box is cleared as well, but only when
            // chkAccountByClass was already unchecked before this click.
            DorraLor.Core.FPPro.FPProIni.General.PrintProfilesByClass = chkPrintProfilesByClass.IsChecked.Value;
            this.chkPrintInSeparetePage.IsEnabled = chkPrintProfilesByClass.IsChecked.Value;
            this.chkAccountByClass.IsEnabled = !chkPrintProfilesByClass.IsChecked.Value;
            if (!this.chkAccountByClass.IsChecked.Value)
            {
                this.chkPrintInSeparetePage.IsChecked = false;
                this.chkAccountByClass.IsChecked = false;
            }
            else
            {
                this.chkAccountByClass.IsChecked = false;
            }
        }

        /// <summary>
        /// Stores the machining by-class choice and enables its separate-page box only while that
        /// choice is on. Unlike the cutting-list handler, this one does not clear the page box when
        /// it disables it.
        /// </summary>
        private void chkPrintProfilesByClasseMac_Click(object sender, RoutedEventArgs e)
        {
            DorraLor.Core.FPPro.FPProIni.General.PrintProfilesByClassMac = chkPrintProfilesByClassMac.IsChecked.Value;
            this.chkPrintInSeparetePageMac.IsEnabled = chkPrintProfilesByClassMac.IsChecked.Value;
        }

        /// <summary>
        /// isChkClicked_unoVoce starts false. The first call of this handler or of
        /// chkIgnoreItem_uno_Unchecked only sets the flag, so the first state change after
        /// construction writes nothing. Later calls pass the inverse of the box to IgnoreItemCUTL:
        /// checking writes false. This store is separate from the SetIgnoreItemLabel write in
        /// chkIgnoreItem_uno_Click.
        /// </summary>
        private void chkIgnoreItem_uno_Checked(object sender, RoutedEventArgs e)
        {
            if (isChkClicked_unoVoce)
            {
                if (this.chkIgnoreItem_uno.IsChecked.Value)
                {
                    DorraLor.FpReport.Config.ConfigRead.IgnoreItemCUTL("RENDERUNOPTCUTTINGLIST", "CUTLISTTABLE", !this.chkIgnoreItem_uno.IsChecked.Value);
                }
            }
            else
                isChkClicked_unoVoce = true;
        }

        /// <summary>
        /// Shares the one-time skip and the flag with chkIgnoreItem_uno_Checked. Once the flag is
        /// set, unchecking the box writes true through IgnoreItemCUTL.
        /// </summary>
        private void chkIgnoreItem_uno_Unchecked(object sender, RoutedEventArgs e)
        {
            if (isChkClicked_unoVoce)
            {
                if (!this.chkIgnoreItem_uno.IsChecked.Value)
                {
                    DorraLor.FpReport.Config.ConfigRead.IgnoreItemCUTL("RENDERUNOPTCUTTINGLIST", "CUTLISTTABLE", !this.chkIgnoreItem_uno.IsChecked.Value);
                }
            }
            else
                isChkClicked_unoVoce = true;
        }

        private void chkManualMachine_Click(object sender, RoutedEventArgs e)
        {
            FPProIni.General.ManualMachine = this.chkManualMachine.IsChecked.Value;
        }

        private void rdbRifMode_Click(object sender, RoutedEventArgs e)
        {
            // Assumes sender is a RadioButton whose Tag Init set to a CuttingListMeasureReference.
            // Only such buttons are subscribed to this handler in Init. The label is refreshed
            // before the reference is stored.
            CuttingListMeasureReference mode = (CuttingListMeasureReference)(sender as RadioButton).Tag;

            SetCuttingListRefContent(mode);

            DorraLor.Core.FPPro.FPProIni.General.CuttingListReference = mode;     // Save to .ini                        
        } // end rdbRifMode_Click
        /// <summary>
        /// Looks up the translated name of the reference through FppTranslatorMsg, keeps it in
        /// _unOptCuttingListcurrRifMeasure and shows it in brackets, so a translation "X" appears
        /// as "[ X ]". An unlisted value returns without changing the field or the label, which
        /// keep the previous reference.
        /// </summary>
        private void SetCuttingListRefContent(CuttingListMeasureReference cuttingReference)
        {
            switch (cuttingReference)
            {
                case CuttingListMeasureReference.ALETTA_ESTERNA_2:
                    _unOptCuttingListcurrRifMeasure = FppTranslatorMsg.GetValue("ALETTA_ESTERNA_2");
                    lblExpCurrRef.Content = string.Format("[ {0} ]", _unOptCuttingListcurrRifMeasure);
                    break;
                case CuttingListMeasureReference.CAMERA_ESTERNA:
                    _unOptCuttingListcurrRifMeasure = FppTranslatorMsg.GetValue("CAMERA_ESTERNA");
                    lblExpCurrRef.Content = string.Format("[ {0} ]", _unOptCuttingListcurrRifMeasure);
                    break;
                case CuttingListMeasureReference.CAMERA_INTERNA:
                    _unOptCuttingListcurrRifMeasure = FppTranslatorMsg.GetValue("CAMERA_INTERNA");
                    lblExpCurrRef.Content = string.Format("[ {0} ]", _unOptCuttingListcurrRifMeasure);
                    break;
                case CuttingListMeasureReference.ALETTA_INTERNA_2:
                    _unOptCuttingListcurrRifMeasure = FppTranslatorMsg.GetValue("ALETTA_INTERNA_2");
                    lblExpCurrRef.Content = string.Format("[ {0} ]", _unOptCuttingListcurrRifMeasure);
                    break;
                case CuttingListMeasureReference.INGOMBRO_MASSIMO:
                    _unOptCuttingListcurrRifMeasure = FppTranslatorMsg.GetValue("INGOMBRO_MASSIMO");
                    lblExpCurrRef.Content = string.Format("[ {0} ]", _unOptCuttingListcurrRifMeasure);
                    break;
                default:
                    return;
            }
        }

        private void rdbRifModeMac_Click(object sender, RoutedEventArgs e)
        {
            // Machining-list version of rdbRifMode_Click. The Tag must be a
            // MacListMeasureReference, as set in Init for the ...Mac reference buttons.
            MacListMeasureReference mode = (MacListMeasureReference)(sender as RadioButton).Tag;

            SetMacListRefContent(mode);

            DorraLor.Core.FPPro.FPProIni.General.MacListReference = mode;     // Save to .ini                        

        } // end rdbRifModeMac_Click
        /// <summary>
        /// Same bracketed-label pattern as SetCuttingListRefContent, writing _macListcurrRifMeasure
        /// and lblExpCurrRefMac. Unlisted values change neither.
        /// </summary>
        private void SetMacListRefContent(MacListMeasureReference macReference)
        {
            switch (macReference)
            {
                case MacListMeasureReference.ALETTA_ESTERNA_2:
                    _macListcurrRifMeasure = FppTranslatorMsg.GetValue("ALETTA_ESTERNA_2");
                    lblExpCurrRefMac.Content = string.Format("[ {0} ]", _macListcurrRifMeasure);
                    break;
                case MacListMeasureReference.CAMERA_ESTERNA:
                    _macListcurrRifMeasure = FppTranslatorMsg.GetValue("CAMERA_ESTERNA");
                    lblExpCurrRefMac.Content = string.Format("[ {0} ]", _macListcurrRifMeasure);
                    break;
                case MacListMeasureReference.CAMERA_INTERNA:
                    _macListcurrRifMeasure = FppTranslatorMsg.GetValue("CAMERA_INTERNA");
                    lblExpCurrRefMac.Content = string.Format("[ {0} ]", _macListcurrRifMeasure);
                    break;
                case MacListMeasureReference.ALETTA_INTERNA_2:
                    _macListcurrRifMeasure = FppTranslatorMsg.GetValue("ALETTA_INTERNA_2");
                    lblExpCurrRefMac.Content = string.Format("[ {0} ]", _macListcurrRifMeasure);
                    break;
                case MacListMeasureReference.INGOMBRO_MASSIMO:
                    _macListcurrRifMeasure = FppTranslatorMsg.GetValue("INGOMBRO_MASSIMO");
                    lblExpCurrRefMac.Content = string.Format("[ {0} ]", _macListcurrRifMeasure);
                    break;
                default:
                    return;
            }
        }

        private void rdbTypeMode_Click(object sender, RoutedEventArgs e)
        {
            // Stores the mode taken from the sender's Tag, then refreshes lblExpCurrModo. The
            // GetValuesIdx_* methods read the radio buttons directly, not this stored value.
            CuttingListMode mode = (CuttingListMode)(sender as RadioButton).Tag;
            DorraLor.Core.FPPro.FPProIni.General.CuttingListMode = mode;
            SetCurrTypeMode(mode);
        } // end rdbTypeMode_Click

        /// <summary>
        /// Same bracketed-label pattern for the three cutting-list modes. An unlisted mode leaves
        /// both the label and _unOptCuttingListcurrMode as they were.
        /// </summary>
        private void SetCurrTypeMode(CuttingListMode cuttingLstMode)
        {
            switch (cuttingLstMode)
            {
                case CuttingListMode.PUNTA_ALTA:
                    _unOptCuttingListcurrMode = FppTranslatorMsg.GetValue("PUNTA_ALTA");
                    lblExpCurrModo.Content = string.Format("[ {0} ]", _unOptCuttingListcurrMode);
                    break;
                case CuttingListMode.PUNTA_BASSA:
                    _unOptCuttingListcurrMode = FppTranslatorMsg.GetValue("PUNTA_BASSA");
                    lblExpCurrModo.Content = string.Format("[ {0} ]", _unOptCuttingListcurrMode);
                    break;
                case CuttingListMode.FRESATRICE:
                    _unOptCuttingListcurrMode = FppTranslatorMsg.GetValue("FRESATRICE");
                    lblExpCurrModo.Content = string.Format("[ {0} ]", _unOptCuttingListcurrMode);
                    break;
                default:
                    break;
            }
        }

        private void rdbTypeModeMac_Click(object sender, RoutedEventArgs e)
        {
            // Machining-list version of rdbTypeMode_Click, storing MacListMode and refreshing
            // lblExpCurrModoMac.
            MacListMode mode = (MacListMode)(sender as RadioButton).Tag;
            DorraLor.Core.FPPro.FPProIni.General.MacListMode = mode;
            SetCurrTypeModeMac(mode);
        } // end rdbTypeModeMac_Click
        /// <summary>
        /// Bracketed-label update for the machining mode. An unlisted value changes nothing.
        /// </summary>
        private void SetCurrTypeModeMac(MacListMode macLstMode)
        {
            switch (macLstMode)
            {
                case MacListMode.PUNTA_ALTA:
                    _macListcurrMode = FppTranslatorMsg.GetValue("PUNTA_ALTA");
                    lblExpCurrModoMac.Content = string.Format("[ {0} ]", _macListcurrMode);
                    break;
                case MacListMode.PUNTA_BASSA:
                    _macListcurrMode = FppTranslatorMsg.GetValue("PUNTA_BASSA");
                    lblExpCurrModoMac.Content = string.Format("[ {0} ]", _macListcurrMode);
                    break;
                case MacListMode.FRESATRICE:
                    _macListcurrMode = FppTranslatorMsg.GetValue("FRESATRICE");
                    lblExpCurrModoMac.Content = string.Format("[ {0} ]", _macListcurrMode);
                    break;
                default:
                    break;
            }
        }
        #region containanno comandi e chiamate da inglobare
        /// <summary>
        /// Closes the popup and sends the pending class changes of the current CfgPrintableClassUC
        /// to the database. The MySQL connection string is used when DbType equals DB_MYSQL, and
        /// the default one otherwise. The query handler is initialised again on each click before
        /// UpdateClasses. _nonPrintableClass must already exist, and only Button_Click creates it.
        /// </summary>
        void btnApplyNewClassesPrintableSettingsMacLst_Click(object sender, RoutedEventArgs e)
        {
            myPopup.IsOpen = false;
            var cnString = FPPDbConnIni.FPPro.ConnectionString;
            if (FPProIni.System.DbType == (int)DorraLor.FpPro.Dal_m.ConfigHelper.DBType.DB_MYSQL)
            {
                cnString = FPPDbConnIni.FPProMySql.ConnectionString;
            }
            DorraLor.FpPro.Dal_m.QueryHandler.InitQueryHandler(cnString, FPProIni.System.MdbPath, FPProIni.System.DbType, FPProIni.System.SQLPath);
            DorraLor.FpPro.Dal_m.QueryHandler.UpdateClasses(_nonPrintableClass.LstGrpDiStampaInfoToUpdate);
        }

        private void chkMenuDistintaComposti_Click(object sender, RoutedEventArgs e)
        {
            DorraLor.Core.FPPro.FPProIni.General.DistintaCompostiLst = this.chkMenuDistintaComposti.IsChecked.Value;
        }


        #endregion



        private void chkMenuCheckListInstallazione_Click(object sender, RoutedEventArgs e)
        {
            DorraLor.Core.FPPro.FPProIni.General.CheckListInstallazione = this.chkMenuCheckListInstallazione.IsChecked.Value;
        }

        private void chkMenuReportFinestreMisure_Click(object sender, RoutedEventArgs e)
        {
            DorraLor.Core.FPPro.FPProIni.General.ReportFinestreMisure = this.chkMenuReportFinestreMisure.IsChecked.Value;
        }

        private void chkMenuReportDoghe_Click(object sender, RoutedEventArgs e)
        {
            DorraLor.Core.FPPro.FPProIni.General.ReportDoghe = this.chkMenuReportDoghe.IsChecked.Value;
        }

        private void chkOptRes_Click(object sender, RoutedEventArgs e)
        {
            DorraLor.Core.FPPro.FPProIni.General.OptResLst = this.chkOptRes.IsChecked.Value;
        }

      

        private void chkGlassesLst_Click(object sender, RoutedEventArgs e)
        {
            DorraLor.Core.FPPro.FPProIni.General.GlassesLst = this.chkGlassLst.IsChecked.Value;
        }

        private void chkPanLst_Click(object sender, RoutedEventArgs e)
        {
            DorraLor.Core.FPPro.FPProIni.General.PanelsLst = this.chkPanLst.IsChecked.Value;
        }

        /// <summary>
        /// Stores the separate glass list choice. The glass ignore-item-label box is enabled only
        /// while that list is off. The panel handler below follows the same rule for
        /// chkIgnoreItem_pan.
        /// </summary>
        private void chkSeparateFromItemGlasst_Click(object sender, RoutedEventArgs e)
        {
            DorraLor.Core.FPPro.FPProIni.General.ItemGlassesLst = this.chkSeparateFromItemGlass.IsChecked.Value;
            this.chkIgnoreItem_gls.IsEnabled = !this.chkSeparateFromItemGlass.IsChecked.Value;
        }

        private void chkSeparateFromItemPan_Click(object sender, RoutedEventArgs e)
        {
            DorraLor.Core.FPPro.FPProIni.General.ItemPanelsLst = this.chkSeparateFromItemPan.IsChecked.Value;
            this.chkIgnoreItem_pan.IsEnabled = !this.chkSeparateFromItemPan.IsChecked.Value;
        }

        private void chkBarrotillosList_Click(object sender, RoutedEventArgs e)
        {
            DorraLor.Core.FPPro.FPProIni.General.BarrotillosList = this.chkBarrotillosList.IsChecked.Value;
        }

        private void chkAssemblyList_Click(object sender, RoutedEventArgs e)
        {
            DorraLor.Core.FPPro.FPProIni.General.AssemblyList = this.chkAssemblyList.IsChecked.Value;
        }

        private void chkFittingsLst_Click(object sender, RoutedEventArgs e)
        {
            DorraLor.Core.FPPro.FPProIni.General.FittingList = this.chkFittingsLst.IsChecked.Value;
        }

        private void chkListArcs_Click(object sender, RoutedEventArgs e)
        {
            DorraLor.Core.FPPro.FPProIni.General.ArcList = this.chkListArcs.IsChecked.Value;
        }

        
        private void chkSeparateFromItemLst_Click(object sender, RoutedEventArgs e)
        {

        }
        private void chkUnOptCuttingList_Click(object sender, RoutedEventArgs e)
        {
            DorraLor.Core.FPPro.FPProIni.General.ShowUnoptCuttingLst = this.chkUnOptCuttingList.IsChecked.Value;
        }
        private void chkOptCuttingList_Click(object sender, RoutedEventArgs e)
        {
            DorraLor.Core.FPPro.FPProIni.General.ShowOptCuttingLst = this.chkOptCuttingList.IsChecked.Value;
        }
        private void chkManufacturingLst_Click(object sender, RoutedEventArgs e)
        {
            DorraLor.Core.FPPro.FPProIni.General.ManufacturingList = this.chkManufacturingLst.IsChecked.Value;
        }
        private void chkMachiningsLst_Click(object sender, RoutedEventArgs e)
        {
            DorraLor.Core.FPPro.FPProIni.General.ShowMacLst = this.chkMachiningsLst.IsChecked.Value;
        }

        

        private void chkSeparateFromItemMac_Click(object sender, RoutedEventArgs e)
        {

        }

        

        /// <summary>
        /// Writes ManufacturingList from chkManufacturingLst whatever the sender is, so it has the
        /// same effect as chkManufacturingLst_Click.
        /// </summary>
        private void chk(object sender, RoutedEventArgs e)
        {
            DorraLor.Core.FPPro.FPProIni.General.ManufacturingList = this.chkManufacturingLst.IsChecked.Value;
        }

        private void chkLstVoci_Click(object sender, RoutedEventArgs e)
        {
            DorraLor.Core.FPPro.FPProIni.General.ShowLstItems = this.chkLstVoci.IsChecked.Value;
        }

        private void chkLstVociComp_Click(object sender, RoutedEventArgs e)
        {
            // Inverts the stored LstItemsCompressed instead of copying the box, so setting and box
            // agree only if both started in step. Init does not load this value into any control.
            DorraLor.Core.FPPro.FPProIni.General.LstItemsCompressed = !DorraLor.Core.FPPro.FPProIni.General.LstItemsCompressed;
        }

        private void DISEGNI_STR_Click(object sender, RoutedEventArgs e)
        {
            // The cast from bool? needs a two-state box, like the IsChecked.Value reads elsewhere
            // in this control.
            DorraLor.Core.FPPro.FPProIni.General.ShowStyle = (bool)this.chkStyleSections.IsChecked;
        }

        private void Image_MouseDown(object sender, MouseButtonEventArgs e)
        {
            Storyboard storyboard;

            // When _isExpanded is true, the gridin storyboard plays and the down arrow is shown.
            // Otherwise gridout plays with the up arrow. The flag is flipped only after the
            // storyboard has started.
            if (_isExpanded)
            {
                storyboard = this.FindResource("gridin") as Storyboard;
                BitmapImage arrowIcon = new BitmapImage();
                arrowIcon.BeginInit();
                // The relative pack path loads the icon as a component resource of the fpReport
                // assembly. A new BitmapImage is built on every click.
                arrowIcon.UriSource = new Uri("/fpReport;component/Resources/config_16_down.png", UriKind.Relative);
                arrowIcon.EndInit();

                imgShowOptsUnoptCutLst.Source = arrowIcon;
            }
            else
            {
                storyboard = this.FindResource("gridout") as Storyboard;
                BitmapImage arrowIcon = new BitmapImage();
                arrowIcon.BeginInit();
                arrowIcon.UriSource = new Uri("/fpReport;component/Resources/config_16_up.png", UriKind.Relative);
                arrowIcon.EndInit();
                imgShowOptsUnoptCutLst.Source = arrowIcon;
            }

            // Begin(this) runs the storyboard with this control as the containing object, against
            // which the storyboard's target names are resolved.
            storyboard.Begin(this);
            _isExpanded = !_isExpanded;

        }



        /// <summary>
        /// Same steps as Image_MouseDown, using the same storyboards, the same image control and
        /// the shared _isExpanded flag, so the two handlers behave identically.
        /// </summary>
        private void Image_MouseDownOpt(object sender, MouseButtonEventArgs e)
        {
            Storyboard storyboard;

            if (_isExpanded)
            {
                storyboard = this.FindResource("gridin") as Storyboard;
                BitmapImage arrowIcon = new BitmapImage();
                arrowIcon.BeginInit();
                arrowIcon.UriSource = new Uri("/fpReport;component/Resources/config_16_down.png", UriKind.Relative);
                arrowIcon.EndInit();

                imgShowOptsUnoptCutLst.Source = arrowIcon;
            }
            else
            {
                storyboard = this.FindResource("gridout") as Storyboard;
                BitmapImage arrowIcon = new BitmapImage();
                arrowIcon.BeginInit();
                arrowIcon.UriSource = new Uri("/fpReport;component/Resources/config_16_up.png", UriKind.Relative);
                arrowIcon.EndInit();
                imgShowOptsUnoptCutLst.Source = arrowIcon;
            }

            storyboard.Begin(this);
            _isExpanded = !_isExpanded;

        }

        #region getters properties

        public string CurrentUnoptCuttingListConfig
        {
            get
            {
                // Joins the translated mode and reference as "mode , reference", using the values
                // last set by SetCurrTypeMode and SetCuttingListRefContent.
                return string.Format("{0} , {1}", _unOptCuttingListcurrMode, _unOptCuttingListcurrRifMeasure);
            }
        }

        public string CurrentMacListConfig
        {
            get
            {
                // Same "mode , reference" format for the machining list, from SetCurrTypeModeMac
                // and SetMacListRefContent.
                return string.Format("{0} , {1}", _macListcurrMode, _macListcurrRifMeasure);
            }
        }

        #endregion



        #region dettaglio opzioni comuni
        // dettaglio opzioni comuni
        //######################################################################################

        /// <summary>
        /// Apre pannello gestione classi di articoli non visibili.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Each click builds a new CfgPrintableClassUC from _lstOfPrintableClasses and puts it
            // in stkPnlNotVisibleClasses in place of the previous one. Pending changes held by an
            // earlier instance are then no longer reachable from the apply handlers. The warning
            // panel is refreshed before the popup opens.
            if (_nonPrintableClass == null)
            {
                _nonPrintableClass = new CfgPrintableClassUC(this._lstOfPrintableClasses);
                stkPnlNotVisibleClasses.Children.Add(_nonPrintableClass);
            }
            else
            {
                stkPnlNotVisibleClasses.Children.Remove(_nonPrintableClass);
                _nonPrintableClass = new CfgPrintableClassUC(this._lstOfPrintableClasses);
                stkPnlNotVisibleClasses.Children.Add(_nonPrintableClass);


            }
            CheckIfClassesNotPrintable();
            myPopup.IsOpen = true;
        }
        /// <summary>
        /// Shows panNoPrint when at least one entry of the current class list is not printable, and
        /// hides it otherwise, including when the list is empty. Hidden keeps the panel's layout
        /// space, unlike Collapsed. The loop needs _nonPrintableClass to be set. Any exception
        /// raised while setting Visibility is swallowed.
        /// </summary>
        private void CheckIfClassesNotPrintable()
        {
            bool anyValueFalse = false;
            foreach (var item in _nonPrintableClass.LstGrpDiStampaInfo)
            {
                if (!item.IsPrintable)
                {
                    anyValueFalse = true;
                    break;
                }
            }

            try
            {
                if (anyValueFalse)
                    panNoPrint.Visibility = System.Windows.Visibility.Visible;
                else
                    panNoPrint.Visibility = System.Windows.Visibility.Hidden;
            }
            catch (Exception)
            {


            }
        }
        private void myPopup_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Marks the mouse-down as handled so it travels no further along its route.
            e.Handled = true;
        }

        private void btnImgCloseUnoptCuttingList_MouseDown(object sender, MouseButtonEventArgs e)
        {
            myPopup.IsOpen = false;
        }
        private void btnImgCloseoptCuttingList_MouseDown(object sender, MouseButtonEventArgs e)
        {
            myPopupOpt.IsOpen = false;
        }
        private void myPopup_MouseLeave(object sender, MouseEventArgs e)
        {
            // The popup closes as soon as the pointer leaves it, as myPopup3 does below.
            myPopup.IsOpen = false;
        }
        /// <summary>
        /// Adds className once and returns the live list, which later CfgPrintableClassUC instances
        /// receive. Find returns null when no entry matches, so the name is appended only when
        /// absent. Example: with ["A"], passing "B" gives ["A", "B"], and passing "A" again leaves
        /// the list unchanged.
        /// </summary>
        public List<string> ListPrintableClasses(string className)
        {

            if (this._lstOfPrintableClasses.Count == 0)
                this._lstOfPrintableClasses.Add(className);
            else
            {
                if (String.IsNullOrEmpty(_lstOfPrintableClasses.Find(clas => { return clas == className; })))
                    this._lstOfPrintableClasses.Add(className);
            }
            return _lstOfPrintableClasses;
        }
        /// <summary>
        /// Unlike the machining and optimized versions, this apply handler refreshes panNoPrint
        /// before updating the database. It uses the same connection choice and has the same
        /// _nonPrintableClass precondition.
        /// </summary>
        private void btnApplyNewClassesPrintableSettingsUnOptCuttingLst_Click(object sender, RoutedEventArgs e)
        {
            myPopup.IsOpen = false;
            CheckIfClassesNotPrintable();
            var cnString = FPPDbConnIni.FPPro.ConnectionString;
            if (FPProIni.System.DbType == (int)DorraLor.FpPro.Dal_m.ConfigHelper.DBType.DB_MYSQL)
            {
                cnString = FPPDbConnIni.FPProMySql.ConnectionString;
            }
            DorraLor.FpPro.Dal_m.QueryHandler.InitQueryHandler(cnString, FPProIni.System.MdbPath, FPProIni.System.DbType, FPProIni.System.SQLPath);
            DorraLor.FpPro.Dal_m.QueryHandler.UpdateClasses(_nonPrintableClass.LstGrpDiStampaInfoToUpdate);
        }
        /// <summary>
        /// Closes myPopupOpt, then sends the changes held by the same _nonPrintableClass that
        /// Button_Click builds for myPopup.
        /// </summary>
        private void btnApplyNewClassesPrintableSettingsOptCuttingLst_Click(object sender, RoutedEventArgs e)
        {
            myPopupOpt.IsOpen = false;
            var cnString = FPPDbConnIni.FPPro.ConnectionString;
            if (FPProIni.System.DbType == (int)DorraLor.FpPro.Dal_m.ConfigHelper.DBType.DB_MYSQL)
            {
                cnString = FPPDbConnIni.FPProMySql.ConnectionString;
            }
            DorraLor.FpPro.Dal_m.QueryHandler.InitQueryHandler(cnString, FPProIni.System.MdbPath, FPProIni.System.DbType, FPProIni.System.SQLPath);
            DorraLor.FpPro.Dal_m.QueryHandler.UpdateClasses(_nonPrintableClass.LstGrpDiStampaInfoToUpdate);
        }

        private void imgBtnSettingsUnoptCuttingLst_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // The popup is closed first, then SettingsWindow opens modally. ShowDialog blocks this
            // handler until that window closes.
            myPopup.IsOpen = false;
            SettingsWindow configWindow = new SettingsWindow();
            configWindow.ShowDialog();
        }
        private void imgBtnSettingsoptCuttingLst_MouseDown(object sender, MouseButtonEventArgs e)
        {
            myPopupOpt.IsOpen = false;
            SettingsWindow configWindow = new SettingsWindow();
            configWindow.ShowDialog();
        }

        /// <summary>
        /// Arc version of the toggle, with its own gridArcin and gridArcout storyboards and its own
        /// image. It uses the same _isExpanded flag as the cutting-list toggles.
        /// </summary>
        private void imgArcsShowConfigMenu_MouseDown(object sender, MouseButtonEventArgs e)
        {
            Storyboard storyboard;

            if (_isExpanded)
            {
                storyboard = this.FindResource("gridArcin") as Storyboard;
                BitmapImage arrowIcon = new BitmapImage();
                arrowIcon.BeginInit();
                arrowIcon.UriSource = new Uri("/fpReport;component/Resources/config_16_down.png", UriKind.Relative);
                arrowIcon.EndInit();

                imgArcsShowConfigMenu.Source = arrowIcon;
            }
            else
            {
                storyboard = this.FindResource("gridArcout") as Storyboard;
                BitmapImage arrowIcon = new BitmapImage();
                arrowIcon.BeginInit();
                arrowIcon.UriSource = new Uri("/fpReport;component/Resources/config_16_up.png", UriKind.Relative);
                arrowIcon.EndInit();
                imgArcsShowConfigMenu.Source = arrowIcon;
            }

            storyboard.Begin(this);
            _isExpanded = !_isExpanded;

        }


        private void myPopup3_MouseDown(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;
        }
        private void myPopup3_MouseLeave(object sender, MouseEventArgs e)
        {
            myPopup3.IsOpen = false;
        }

        private void myPopupOpt_MouseDown(object sender, MouseButtonEventArgs e)
        {
        }
        private void myPopupOpt_MouseLeave(object sender, MouseEventArgs e)
        {
        }
        private void btnImgCloseOptCuttingList_MouseDown(object sender, MouseButtonEventArgs e)
        {
        }

        private void imgBtnSettingsOptCuttingLst_MouseDown(object sender, MouseButtonEventArgs e)
        {
        }

        private void expMacLst_Expanded(object sender, RoutedEventArgs e)
        {
        }

        private void btnImgCloseMacList_MouseDown(object sender, MouseButtonEventArgs e)
        {
        }
        private void imgBtnSettingsMacLst_MouseDown(object sender, MouseButtonEventArgs e)
        {
        }

        #endregion

        private void expUnOptcuttingLst_Expanded(object sender, RoutedEventArgs e)
        {
            
        }

        /// <summary>
        /// Walks the visual tree depth-first and lazily, yielding each child of type T before that
        /// child's own descendants. A null root yields nothing. Results are produced only while the
        /// caller enumerates, through nested iterators. Only elements reachable through
        /// VisualTreeHelper from the root are visited.
        /// </summary>
        public static IEnumerable<T> FindVisualChildren<T>(DependencyObject depObj) where T : DependencyObject
        {
            if (depObj != null)
            {
                for (int i = 0; i < VisualTreeHelper.GetChildrenCount(depObj); i++)
                {
                    DependencyObject child = VisualTreeHelper.GetChild(depObj, i);
                    if (child != null && child is T)
                    {
                        yield return (T)child;
                    }

                    foreach (T childOfChild in FindVisualChildren<T>(child))
                    {
                        yield return childOfChild;
                    }
                }
            }
        }

        /// <summary>
        /// Unchecks every CheckBox found under this control except chkManualMachine, then copies a
        /// fixed set of boxes into FPProIni.General. The copy is needed because IsChecked set from
        /// code raises no Click, so the per-box Click handlers store nothing. Settings outside this
        /// set keep their stored values while their boxes are cleared. These include
        /// ItemGlassesLst, PrintProfilesByClass, ShowSections2 and the ConfigRead options.
        /// </summary>
        private void btndeselall_Click(object sender, RoutedEventArgs e)
        {
            foreach (CheckBox cb in FindVisualChildren<CheckBox>(this))
            {
                // chkManualMachine is skipped by its Name string, so the skip only holds while the
                // control keeps that name.
                if (cb.Name != "chkManualMachine")
                {
                    cb.IsChecked = false;
                }
            }

            DorraLor.Core.FPPro.FPProIni.General.ShowLstItems = this.chkLstVoci.IsChecked.Value;
            DorraLor.Core.FPPro.FPProIni.General.ShowStyle = (bool)this.chkStyleSections.IsChecked;
            DorraLor.Core.FPPro.FPProIni.General.AssemblyList = this.chkAssemblyList.IsChecked.Value;
            DorraLor.Core.FPPro.FPProIni.General.ShowSections1 = this.chkSectionLst.IsChecked.Value;
            DorraLor.Core.FPPro.FPProIni.General.BarrotillosList = this.chkBarrotillosList.IsChecked.Value;
            DorraLor.Core.FPPro.FPProIni.General.ManufacturingList = this.chkManufacturingLst.IsChecked.Value;
            DorraLor.Core.FPPro.FPProIni.General.ShowUnoptCuttingLst = this.chkUnOptCuttingList.IsChecked.Value;
            DorraLor.Core.FPPro.FPProIni.General.GlassesLst = this.chkGlassLst.IsChecked.Value;
            DorraLor.Core.FPPro.FPProIni.General.PanelsLst = this.chkPanLst.IsChecked.Value;
            DorraLor.Core.FPPro.FPProIni.General.FittingList = this.chkFittingsLst.IsChecked.Value;
            DorraLor.Core.FPPro.FPProIni.General.OptResLst = this.chkOptRes.IsChecked.Value;
            DorraLor.Core.FPPro.FPProIni.General.ShowOptCuttingLst = this.chkOptCuttingList.IsChecked.Value;
            DorraLor.Core.FPPro.FPProIni.General.ArcList = this.chkListArcs.IsChecked.Value;
            DorraLor.Core.FPPro.FPProIni.General.DistintaCompostiLst = this.chkMenuDistintaComposti.IsChecked.Value;
            DorraLor.Core.FPPro.FPProIni.General.ShowMacLst = this.chkMachiningsLst.IsChecked.Value;
            DorraLor.Core.FPPro.FPProIni.General.CheckListInstallazione = this.chkMenuCheckListInstallazione.IsChecked.Value;
            DorraLor.Core.FPPro.FPProIni.General.ReportFinestreMisure = this.chkMenuReportFinestreMisure.IsChecked.Value;
            DorraLor.Core.FPPro.FPProIni.General.ReportDoghe = this.chkMenuReportDoghe.IsChecked.Value;
            DorraLor.Core.FPPro.FPProIni.General.PrintJobMaterialPerItem = this.chkForItem.IsChecked.Value;
        }

        /// <summary>
        /// Public counterpart of btndeselall_Click that checks every box except chkManualMachine.
        /// It stores the same fixed set of settings, with the same limits on what is written.
        /// </summary>
        public void realSelectAll()
        {
            foreach (CheckBox cb in FindVisualChildren<CheckBox>(this))
            {
                if (cb.Name != "chkManualMachine")
                {
                    cb.IsChecked = true;
                }
            }

            DorraLor.Core.FPPro.FPProIni.General.ShowLstItems = this.chkLstVoci.IsChecked.Value;
            DorraLor.Core.FPPro.FPProIni.General.ShowStyle = (bool)this.chkStyleSections.IsChecked;
            DorraLor.Core.FPPro.FPProIni.General.AssemblyList = this.chkAssemblyList.IsChecked.Value;
            DorraLor.Core.FPPro.FPProIni.General.ShowSections1 = this.chkSectionLst.IsChecked.Value;
            DorraLor.Core.FPPro.FPProIni.General.BarrotillosList = this.chkBarrotillosList.IsChecked.Value;
            DorraLor.Core.FPPro.FPProIni.General.ManufacturingList = this.chkManufacturingLst.IsChecked.Value;
            DorraLor.Core.FPPro.FPProIni.General.ShowUnoptCuttingLst = this.chkUnOptCuttingList.IsChecked.Value;
            DorraLor.Core.FPPro.FPProIni.General.GlassesLst = this.chkGlassLst.IsChecked.Value;
            DorraLor.Core.FPPro.FPProIni.General.PanelsLst = this.chkPanLst.IsChecked.Value;
            DorraLor.Core.FPPro.FPProIni.General.FittingList = this.chkFittingsLst.IsChecked.Value;
            DorraLor.Core.FPPro.FPProIni.General.OptResLst = this.chkOptRes.IsChecked.Value;
            DorraLor.Core.FPPro.FPProIni.General.ShowOptCuttingLst = this.chkOptCuttingList.IsChecked.Value;
            DorraLor.Core.FPPro.FPProIni.General.ArcList = this.chkListArcs.IsChecked.Value;
            DorraLor.Core.FPPro.FPProIni.General.DistintaCompostiLst = this.chkMenuDistintaComposti.IsChecked.Value;
            DorraLor.Core.FPPro.FPProIni.General.ShowMacLst = this.chkMachiningsLst.IsChecked.Value;
            DorraLor.Core.FPPro.FPProIni.General.CheckListInstallazione = this.chkMenuCheckListInstallazione.IsChecked.Value;
            DorraLor.Core.FPPro.FPProIni.General.ReportFinestreMisure = this.chkMenuReportFinestreMisure.IsChecked.Value;
            DorraLor.Core.FPPro.FPProIni.General.ReportDoghe = this.chkMenuReportDoghe.IsChecked.Value;
            DorraLor.Core.FPPro.FPProIni.General.PrintJobMaterialPerItem = this.chkForItem.IsChecked.Value;
        }
        private void btnselall_Click(object sender, RoutedEventArgs e)
        {
            realSelectAll();
        }

        private void SaveGasketCorrection(object sender, TextChangedEventArgs e)
        {
        }

        private void ChangedGasket(object sender, TextCompositionEventArgs e)
        {
        }

        private void button1_Click(object sender, RoutedEventArgs e)
        {
            // Both tolerance boxes have every 'm' replaced by a space and are then trimmed, which
            // drops a unit suffix: "2.5 mm" becomes "2.5". double.TryParse uses the current
            // culture. Text that still fails, such as "1m5", which becomes "1 5", leaves that
            // setting unchanged. The two fields are handled independently.
            string valueG = this.txtGasketToleranceFittingsLst.Text;
            valueG = valueG.Replace('m', ' ');
            valueG = valueG.Trim();
            double convertedgasketg;
            if (double.TryParse(valueG, out convertedgasketg))
                FPProIni.General.GasketsCorrection = convertedgasketg;
            string valueL = this.txtLinearToleranceFittingsLst.Text;
            valueL = valueL.Replace('m', ' ');
            valueL = valueL.Trim();
            double convertedgasketl;
            if (double.TryParse(valueL, out convertedgasketl))
                FPProIni.General.LinearFittingsCorrection = convertedgasketl;
        }

        /// <summary>
        /// Values from -32768 to 32767 are saved. Empty or non-numeric text, or a value out of that
        /// range, leaves the stored value as it was.
        /// </summary>
        private void btnSaveSections_Click(object sender, RoutedEventArgs e)
        {
            string numstring = this.TxTQtaForPage.Text;
            numstring = numstring.Trim();
            Int16 convertedNum;
            if (Int16.TryParse(numstring, out convertedNum))
                FPProIni.General.MaxSectPerPage = convertedNum;
        }
        private void DisegniSezioni_Click(object sender, RoutedEventArgs e)
        {
            DorraLor.Core.FPPro.FPProIni.General.ShowSections2 = (bool)this.DISEGNI_STRUTT_SEZIONE.IsChecked ;
        }

        private void chkSectionLstClick(object sender, RoutedEventArgs e)
        {
            DorraLor.Core.FPPro.FPProIni.General.ShowSections1 = this.chkSectionLst.IsChecked.Value;
        }

        private void RFMPagineSeparate_Click(object sender, RoutedEventArgs e)
        {
            DorraLor.Core.FPPro.FPProIni.General.ReportFinestreMisurePagineSeparate = (bool)this.RFM_PAGINESEPARATE.IsChecked ;
        }

        

        /// <summary>
        /// Enables the divide-by-class box only while printing glass by class is on, and clears it
        /// when that is turned off. Nothing is written to settings here.
        /// </summary>
        private void chkPrintGlsByClass_Click(object sender, RoutedEventArgs e)
        {
            
            if (this.chkPrintGlsByClass.IsChecked.Value)
            {
                this.chkPrintGlsDivByClass.IsEnabled = true;
            }
            else
            {
                this.chkPrintGlsDivByClass.IsEnabled = false;
                this.chkPrintGlsDivByClass.IsChecked = false;
            }
        }

        private void chkPrintDogheByClass_Click(object sender, RoutedEventArgs e)
        {
            
        }

        private void chkSeparateFromItemGlass_Checked(object sender, RoutedEventArgs e)
        {
            

        }

        private void expMenuReportFinestreMisure_Expanded(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// Turning this on also checks chkSeparateFromItemLst, and turning it off leaves that box
        /// alone. chkIgnoreItem_uno is enabled only while chkSeparateFromItemLst is off, and it is
        /// cleared either way. Both changes are made from code, so neither raises Click and no
        /// Click handler stores them.
        /// </summary>
        private void chkSeparateFromItemLstOne_Click(object sender, RoutedEventArgs e)
        {
            if (chkSeparateFromItemLstOne.IsChecked.Value)
            {
                this.chkSeparateFromItemLst.IsChecked = true;
            }
            this.chkIgnoreItem_uno.IsEnabled = !this.chkSeparateFromItemLst.IsChecked.Value;
            this.chkIgnoreItem_uno.IsChecked = false;
        }

        /// <summary>
        /// Turning this on checks and enables chkSeparateFromItemGlass. The glass ignore-label box
        /// then follows the rule of chkSeparateFromItemGlasst_Click. ItemGlassesLst is not written
        /// here, because the programmatic check raises no Click.
        /// </summary>
        private void chkGlsSeparateFromItemLstOne_Click(object sender, RoutedEventArgs e)
        {
            if (chkGlsSeparateFromItemLstOne.IsChecked.Value)
            {
                this.chkSeparateFromItemGlass.IsChecked = true;
                this.chkSeparateFromItemGlass.IsEnabled = true;
            }
            this.chkIgnoreItem_gls.IsEnabled = !this.chkSeparateFromItemGlass.IsChecked.Value;

        }

        /// <summary>
        /// Panel version of the handler above, driving chkSeparateFromItemPan and
        /// chkIgnoreItem_pan. ItemPanelsLst is not written here either.
        /// </summary>
        private void chkPanSeparateFromItemLstOne_Click(object sender, RoutedEventArgs e)
        {
            if (chkPanSeparateFromItemLstOne.IsChecked.Value)
            {
                this.chkSeparateFromItemPan.IsChecked = true;
                this.chkSeparateFromItemPan.IsEnabled = true;
            }
            this.chkIgnoreItem_pan.IsEnabled = !this.chkSeparateFromItemPan.IsChecked.Value;
        }

        /// <summary>
        /// Enables the panel divide-by-class box only while printing panels by class is on, and
        /// clears it when that is turned off. No setting is stored here.
        /// </summary>
        private void chkPrintPanByClass_Click(object sender, RoutedEventArgs e)
        {
            
            if (this.chkPrintPanByClass.IsChecked.Value)
            {
                this.chkPrintPanDivByClass.IsEnabled = true;
            }
            else
            {
                this.chkPrintPanDivByClass.IsEnabled = false;
                this.chkPrintPanDivByClass.IsChecked = false;
            }
        }

        /// <summary>
        /// Stores FitByClass. The second separate-page box is enabled only while FitByClass is on,
        /// and is cleared when it is turned off.
        /// </summary>
        private void chkPrintProfilesByClass2_Click(object sender, RoutedEventArgs e)
        {
            DorraLor.Core.FPPro.FPProIni.General.FitByClass = chkPrintProfilesByClass2.IsChecked.Value;
            if (this.chkPrintProfilesByClass2.IsChecked.Value)
            {
                this.chkPrintInSeparetePage2.IsEnabled = true;
            }
            else
            {
                this.chkPrintInSeparetePage2.IsEnabled = false;
                this.chkPrintInSeparetePage2.IsChecked = false;
            }
        }

        /// <summary>
        /// Acts only when the box is checked. It enables and checks the fittings separate list,
        /// then clears and disables chkIgnoreItem_fit. Unchecking changes nothing.
        /// </summary>
        private void chkFitSeparateFromItemLstOne_Click(object sender, RoutedEventArgs e)
        {
            if (chkFitSeparateFromItemLstOne.IsChecked.Value)
            {
                this.chkFitSeparateFromItemLst.IsEnabled = true;
                this.chkFitSeparateFromItemLst.IsChecked = true;
                this.chkIgnoreItem_fit.IsChecked = false;
                this.chkIgnoreItem_fit.IsEnabled = false;
            }
        }

        /// <summary>
        /// chkShowPic_Initialized and chkShowPic_Click use the same RENDERFITTINGSLIST /
        /// FITLISTTABLE keys, so the box reloads what the previous click stored.
        /// </summary>
        private void chkShowPic_Initialized(object sender, EventArgs e)
        {
            this.chkShowPic.IsChecked = DorraLor.FpReport.Config.ConfigRead.IsPreviewVisibleFIT("RENDERFITTINGSLIST", "FITLISTTABLE");
        }

        private void chkShowPic_Click(object sender, RoutedEventArgs e)
        {
            DorraLor.FpReport.Config.ConfigRead.EnablePreviewFIT("RENDERFITTINGSLIST", "FITLISTTABLE", chkShowPic.IsChecked.Value);
        }

        /// <summary>
        /// When checked, this enables chkFitSeparateFromItemLstOne and clears and disables
        /// chkIgnoreItem_fit. When unchecked, it re-enables chkIgnoreItem_fit without restoring
        /// that box's check, and leaves chkFitSeparateFromItemLstOne enabled.
        /// </summary>
        private void chkFitSeparateFromItemLst_Click(object sender, RoutedEventArgs e)
        {
            if (chkFitSeparateFromItemLst.IsChecked.Value)
            {
                this.chkFitSeparateFromItemLstOne.IsEnabled = true;
                this.chkIgnoreItem_fit.IsChecked = false;
                this.chkIgnoreItem_fit.IsEnabled = false;
            }
            else
            {
                this.chkIgnoreItem_fit.IsEnabled = true;
            }

        }


        /// <summary>
        /// Stores report type "1" when the button is checked and "2" otherwise. It then checks all
        /// five ...LstOne boxes in either case. Init applies the same rule when it reads "1".
        /// </summary>
        private void rdbMPIRs_Click(object sender, RoutedEventArgs e)
        {
            if (rdbMPIRs.IsChecked.Value)
            {
                FPProIni.General.PrintJobMPITipoResoconto = "1";
            }
            else
            {
                FPProIni.General.PrintJobMPITipoResoconto = "2";
            }

            chkSeparateFromItemLstOne.IsChecked = true;
            chkArcSeparateFromItemLstOne.IsChecked = true;
            chkGlsSeparateFromItemLstOne.IsChecked = true;
            chkPanSeparateFromItemLstOne.IsChecked = true;
            chkFitSeparateFromItemLstOne.IsChecked = true;
        }

        /// <summary>
        /// Mirror of rdbMPIRs_Click: it stores "2" when checked and clears all five ...LstOne
        /// boxes.
        /// </summary>
        private void rdbMPIRg_Click(object sender, RoutedEventArgs e)
        {
            if (rdbMPIRg.IsChecked.Value)
            {
                FPProIni.General.PrintJobMPITipoResoconto = "2";
            }
            else
            {
                FPProIni.General.PrintJobMPITipoResoconto = "1";
            }

            chkSeparateFromItemLstOne.IsChecked = false;
            chkArcSeparateFromItemLstOne.IsChecked = false;
            chkGlsSeparateFromItemLstOne.IsChecked = false;
            chkPanSeparateFromItemLstOne.IsChecked = false;
            chkFitSeparateFromItemLstOne.IsChecked = false;
        }

        /// <summary>
        /// Stores the profiles choice. chkNoArcs is cleared in both branches and enabled only while
        /// profiles are on, so the last line always stores false for PrintJobMPINoArcProfiles.
        /// Example: turning profiles on after chkNoArcs had been checked resets it to unchecked and
        /// stores false.
        /// </summary>
        private void chkSeparateFromItemProfiles_Click(object sender, RoutedEventArgs e)
        {
            FPProIni.General.PrintJobMPIProfiles = chkSeparateFromItemProfiles.IsChecked.Value;
            if (chkSeparateFromItemProfiles.IsChecked.Value)
            {
                chkNoArcs.IsChecked = false;
                chkNoArcs.IsEnabled = true;
            }
            else
            {
                chkNoArcs.IsChecked = false;
                chkNoArcs.IsEnabled = false;
            }
            FPProIni.General.PrintJobMPINoArcProfiles = chkNoArcs.IsChecked.Value;
        }

        private void chkNoArcs_Click(object sender, RoutedEventArgs e)
        {
            FPProIni.General.PrintJobMPINoArcProfiles = chkNoArcs.IsChecked.Value;
        }

        private void chkSeparateFromItemGlasses_Click(object sender, RoutedEventArgs e)
        {
            FPProIni.General.PrintJobMPIGlasses = chkSeparateFromItemGlasses.IsChecked.Value;
        }

        private void chkSeparateFromItemPanels_Click(object sender, RoutedEventArgs e)
        {
            FPProIni.General.PrintJobMPIPanels = chkSeparateFromItemPanels.IsChecked.Value;
        }

        private void chkSeparateFromItemFittings_Click(object sender, RoutedEventArgs e)
        {
            FPProIni.General.PrintJobMPIFittings = chkSeparateFromItemFittings.IsChecked.Value;
        }

        private void chkSeparateFromItemMacs_Click(object sender, RoutedEventArgs e)
        {
            FPProIni.General.PrintJobMPIMachinings = chkSeparateFromItemMacs.IsChecked.Value;
        }

        private void chkSeparateFromItemStyleSec_Click(object sender, RoutedEventArgs e)
        {
            DorraLor.FpReport.Config.ConfigRead.SetIsCheckItems("RENDERMATERIALITEM", "CheckStyleSec", chkSeparateFromItemStyleSec.IsChecked.Value);
        }

        private void chkSeparateFromItemStyleSec_Initialized(object sender, EventArgs e)
        {
            bool isCheck = DorraLor.FpReport.Config.ConfigRead.GetIsCheckItems("RENDERMATERIALITEM", "CheckStyleSec");
            chkSeparateFromItemStyleSec.IsChecked = isCheck;
        }

        private void chkSeparateFromItemSections_Click(object sender, RoutedEventArgs e)
        {
            DorraLor.FpReport.Config.ConfigRead.SetIsCheckItems("RENDERMATERIALITEM", "CheckSections", chkSeparateFromItemSections.IsChecked.Value);
        }

        private void chkSeparateFromItemSections_Initialized(object sender, EventArgs e)
        {
            bool isCheck = DorraLor.FpReport.Config.ConfigRead.GetIsCheckItems("RENDERMATERIALITEM", "CheckSections");
            chkSeparateFromItemSections.IsChecked = isCheck;
        }

        private void chkSeparateFromItemAssembly_Click(object sender, RoutedEventArgs e)
        {
            DorraLor.FpReport.Config.ConfigRead.SetIsCheckItems("RENDERMATERIALITEM", "CheckAssembly", chkSeparateFromItemAssembly.IsChecked.Value);
        }
        private void chkSeparateFromItemAssembly_Initialized(object sender, EventArgs e)
        {
            bool isCheck = DorraLor.FpReport.Config.ConfigRead.GetIsCheckItems("RENDERMATERIALITEM", "CheckAssembly");
            chkSeparateFromItemAssembly.IsChecked = isCheck;
        }

        private void chkSeparateFromItemGeorgianBars_Click(object sender, RoutedEventArgs e)
        {
            DorraLor.FpReport.Config.ConfigRead.SetIsCheckItems("RENDERMATERIALITEM", "CheckGeorgBar", chkSeparateFromItemGeorgianBars.IsChecked.Value);
        }
        private void chkSeparateFromItemGeorgianBars_Initialized(object sender, EventArgs e)
        {
            bool isCheck = DorraLor.FpReport.Config.ConfigRead.GetIsCheckItems("RENDERMATERIALITEM", "CheckGeorgBar");
            chkSeparateFromItemGeorgianBars.IsChecked = isCheck;
        }

        /// <summary>
        /// Turning per-item printing off clears all its sub-option boxes and disables chkNoArcs.
        /// Only PrintJobMaterialPerItem and PrintJobMPINoArcProfiles are written here. Setting
        /// IsChecked from code raises no Click, so the other sub-options keep their stored values,
        /// whether they live in FPProIni.General or in ConfigRead. Turning per-item printing on
        /// changes no sub-option.
        /// </summary>
        private void chkForItem_Click(object sender, RoutedEventArgs e)
        {
            FPProIni.General.PrintJobMaterialPerItem = chkForItem.IsChecked.Value;
            if (!chkForItem.IsChecked.Value)
            {
                chkSeparateFromItemProfiles.IsChecked = false;
                chkNoArcs.IsChecked = false;
                chkNoArcs.IsEnabled = false;
                FPProIni.General.PrintJobMPINoArcProfiles = chkNoArcs.IsChecked.Value;
                chkSeparateFromItemGlasses.IsChecked = false;
                chkSeparateFromItemPanels.IsChecked = false;
                chkSeparateFromItemFittings.IsChecked = false;
                chkSeparateFromItemMacs.IsChecked = false;
                chkSeparateFromItemAssembly.IsChecked = false;
                chkSeparateFromItemGeorgianBars.IsChecked = false;
                chkSeparateFromItemSections.IsChecked = false;
                chkSeparateFromItemStyleSec.IsChecked = false;
            }
        }

        /// <summary>
        /// Stores the sort code from whichever button is checked, not from the sender. It writes
        /// "1" for descending, "2" for ascending and "3" otherwise, the codes Init reads back.
        /// </summary>
        private void rdbOptSortOrder_Click(object sender, RoutedEventArgs e)
        {
            if (rdbSortDescendingOpt.IsChecked.Value)
            {
                FPProIni.General.OptSortMode = "1";
            }
            else if (rdbSortAscendingOpt.IsChecked.Value)
            {
                FPProIni.General.OptSortMode = "2";
            }
            else
            { 
                FPProIni.General.OptSortMode ="3";
            }
        }

        /// <summary>
        /// This handler and rdbSortAscending_Click both read rdbSortDecsending, so the stored order
        /// follows the pair's current state whichever button raised the click. A checked descending
        /// button stores DESCENDING; anything else stores ASCENDING.
        /// </summary>
        private void rdbSortDecsending_Click(object sender, RoutedEventArgs e)
        {
            if (rdbSortDecsending.IsChecked.Value)
            {
                DorraLor.Core.FPPro.FPProIni.General.CuttingListOrder = DorraLor.Core.FPPro.CuttingListSortLength.DESCENDING;
            }
            else
            {
                DorraLor.Core.FPPro.FPProIni.General.CuttingListOrder = DorraLor.Core.FPPro.CuttingListSortLength.ASCENDING;
            } // end if
        }

        private void rdbSortAscending_Click(object sender, RoutedEventArgs e)
        {
            if (rdbSortDecsending.IsChecked.Value)
            {
                DorraLor.Core.FPPro.FPProIni.General.CuttingListOrder = DorraLor.Core.FPPro.CuttingListSortLength.DESCENDING;
            }
            else
            {
                DorraLor.Core.FPPro.FPProIni.General.CuttingListOrder = DorraLor.Core.FPPro.CuttingListSortLength.ASCENDING;
            } // end if
            
        }

        /// <summary>
        /// Same pattern for grouping: both this handler and rdbSortByCode_Click read
        /// rdbSortByUilization. SERIE_IN_AREA is stored when it is checked and UNIQUE_CODE
        /// otherwise.
        /// </summary>
        private void rdbSortByUilization_Click(object sender, RoutedEventArgs e)
        {
            if (rdbSortByUilization.IsChecked.Value)
            {
                DorraLor.Core.FPPro.FPProIni.General.CuttingListPiecesSorting = DorraLor.Core.FPPro.CuttingListPiecesSorting.SERIE_IN_AREA;
            }
            else
            {
                DorraLor.Core.FPPro.FPProIni.General.CuttingListPiecesSorting = DorraLor.Core.FPPro.CuttingListPiecesSorting.UNIQUE_CODE;
            } // end if

            
        }

        private void rdbSortByCode_Click(object sender, RoutedEventArgs e)
        {
            if (rdbSortByUilization.IsChecked.Value)
            {
                DorraLor.Core.FPPro.FPProIni.General.CuttingListPiecesSorting = DorraLor.Core.FPPro.CuttingListPiecesSorting.SERIE_IN_AREA;
            }
            else
            {
                DorraLor.Core.FPPro.FPProIni.General.CuttingListPiecesSorting = DorraLor.Core.FPPro.CuttingListPiecesSorting.UNIQUE_CODE;
            } // end if
            
        }

        /// <summary>
        /// Maps the checked reference button to CuttingListReference, falling back to
        /// ALETTA_ESTERNA_2 when none is checked. Unlike rdbRifMode_Click, it does not refresh
        /// lblExpCurrRef or _unOptCuttingListcurrRifMeasure.
        /// </summary>
        private void rdbRef_ClicK(object sender, RoutedEventArgs e)
        {
            if (rdbAlettaEsterna.IsChecked.Value)
            {
                DorraLor.Core.FPPro.FPProIni.General.CuttingListReference = DorraLor.Core.FPPro.CuttingListMeasureReference.ALETTA_ESTERNA_2;
            }
            else if (rdbCameraEsterna.IsChecked.Value)
            {
                DorraLor.Core.FPPro.FPProIni.General.CuttingListReference = DorraLor.Core.FPPro.CuttingListMeasureReference.CAMERA_ESTERNA;
            }
            else if (rdbCameraInterna.IsChecked.Value)
            {
                DorraLor.Core.FPPro.FPProIni.General.CuttingListReference = DorraLor.Core.FPPro.CuttingListMeasureReference.CAMERA_INTERNA;
            }
            else if (rdbAlettaInterna.IsChecked.Value)
            {
                DorraLor.Core.FPPro.FPProIni.General.CuttingListReference = DorraLor.Core.FPPro.CuttingListMeasureReference.ALETTA_INTERNA_2;
            }
            else if (rdbIngombroMassimo.IsChecked.Value)
            {
                DorraLor.Core.FPPro.FPProIni.General.CuttingListReference = DorraLor.Core.FPPro.CuttingListMeasureReference.INGOMBRO_MASSIMO;
            }
            else
            {
                DorraLor.Core.FPPro.FPProIni.General.CuttingListReference = DorraLor.Core.FPPro.CuttingListMeasureReference.ALETTA_ESTERNA_2;
            }
        }

        /// <summary>
        /// Together with chkAccountByClassOpt_Click, this keeps the two boxes mutually exclusive:
        /// checking one clears and disables the other, and unchecking re-enables it. Each handler
        /// stores only its own box. The setting behind a box cleared this way keeps its old value
        /// until that box is clicked.
        /// </summary>
        private void chkPrintProfilesByClassOpt_Click(object sender, RoutedEventArgs e)
        {
            DorraLor.Core.FPPro.FPProIni.General.PrintOptProfilesByClass = this.chkPrintProfilesByClassOpt.IsChecked.Value;
            if (this.chkPrintProfilesByClassOpt.IsChecked.Value)
            {
                this.chkAccountByClassOpt.IsChecked = false;
                this.chkAccountByClassOpt.IsEnabled = false;
            }
            else
            {
                this.chkAccountByClassOpt.IsEnabled = true;
            }
        }

        /// <summary>
        /// Adjusts chkPrintProfilesByClassOpt first, then stores PrintOptProfilesWeight from this
        /// box.
        /// </summary>
        private void chkAccountByClassOpt_Click(object sender, RoutedEventArgs e)
        {
            if (this.chkAccountByClassOpt.IsChecked.Value)
            {
                this.chkPrintProfilesByClassOpt.IsChecked = false;
                this.chkPrintProfilesByClassOpt.IsEnabled = false;
            }
            else
            {
                this.chkPrintProfilesByClassOpt.IsEnabled = true;
            }
            FPProIni.General.PrintOptProfilesWeight = this.chkAccountByClassOpt.IsChecked.Value;
        }

        private void chkManufacturingLstEx_Click(object sender, RoutedEventArgs e)
        {
            FPProIni.General.PrintManufList_Ext = this.chkManufacturingLstEx.IsChecked.Value;
        }

        private void chkManufacturingLstShowMAc_Click(object sender, RoutedEventArgs e)
        {
            FPProIni.General.PrintManufList_Lav = this.chkManufacturingLstShowMAc.IsChecked.Value;
        }

        /// <summary>
        /// Writes the literal "YES" or "NO" that Init compares against.
        /// </summary>
        private void chkOnlyDigitsId_Click(object sender, RoutedEventArgs e)
        {
            
            if (this.chkOnlyDigitsId.IsChecked.Value)
                FPProIni.General.OnlyNumDigits = "YES";
            else
                FPProIni.General.OnlyNumDigits = "NO";
        }

        #region opzioni distinta taglio


        /// <summary>
        /// The box is the inverse of the stored compact-ID flag: checking it stores false.
        /// chkPrintId_Initialized shows the negation of GetCompactID.
        /// </summary>
        private void chkPrintId_Click(object sender, RoutedEventArgs e)
        {
            DorraLor.FpReport.Config.ConfigRead.SetCompactID("RENDEROPTCUTTINGLIST", "CUTLISTTABLE", !chkPrintId.IsChecked.Value);
        }

        private void chkPrintId_Initialized(object sender, EventArgs e)
        {
            chkPrintId.IsChecked = !DorraLor.FpReport.Config.ConfigRead.GetCompactID("RENDEROPTCUTTINGLIST", "CUTLISTTABLE");
        }

        /// <summary>
        /// Reads and writes the same RENDEROPTCUTTINGLIST / CUTLISTTABLE keys as
        /// chkPrintCodMag_Initialized. Here the box equals the stored value, with no inversion.
        /// </summary>
        private void chkPrintCodMag_Click(object sender, RoutedEventArgs e)
        {
            DorraLor.FpReport.Config.ConfigRead.EnableCodeStoreCUTL("RENDEROPTCUTTINGLIST", "CUTLISTTABLE", chkPrintCodMag.IsChecked.Value);
        }

        private void chkPrintCodMag_Initialized(object sender, EventArgs e)
        {
            bool visibleCodeStore = DorraLor.FpReport.Config.ConfigRead.IsCodeStoreVisibleCUTL("RENDEROPTCUTTINGLIST", "CUTLISTTABLE");
            this.chkPrintCodMag.IsChecked = visibleCodeStore;
        }

        private void chkIgnoreItem_uno_Click(object sender, RoutedEventArgs e)
        {
            // Stores the box in the RENDERUNOPTCUTTINGLIST page options, which
            // chkIgnoreItem_uno_Initialized reads back through ReadPageDrawOpt.
            DorraLor.FpReport.Config.ConfigRead.SetIgnoreItemLabel("RENDERUNOPTCUTTINGLIST", chkIgnoreItem_uno.IsChecked.Value);
        }

        private void chkIgnoreItem_uno_Initialized(object sender, EventArgs e)
        {
            DrawPageOptions pageOpt = DorraLor.FpReport.Config.ConfigRead.ReadPageDrawOpt("RENDERUNOPTCUTTINGLIST", "PAGEOPTIONS");
            chkIgnoreItem_uno.IsChecked = pageOpt.ignoreItemLabel;
        }

        /// <summary>
        /// The glass, panel, fittings and optimized-list ignore boxes below use the same
        /// Click/Initialized pairing, each with its own render key and the PAGEOPTIONS section.
        /// </summary>
        private void chkIgnoreItem_gls_Click(object sender, RoutedEventArgs e)
        {
            DorraLor.FpReport.Config.ConfigRead.SetIgnoreItemLabel("RENDERGLASSLIST", chkIgnoreItem_gls.IsChecked.Value);
        }

        private void chkIgnoreItem_gls_Initialized(object sender, EventArgs e)
        {
            DrawPageOptions pageOpt = DorraLor.FpReport.Config.ConfigRead.ReadPageDrawOpt("RENDERGLASSLIST", "PAGEOPTIONS");
            chkIgnoreItem_gls.IsChecked = pageOpt.ignoreItemLabel;
        }

        private void chkIgnoreItem_pan_Click(object sender, RoutedEventArgs e)
        {
            DorraLor.FpReport.Config.ConfigRead.SetIgnoreItemLabel("RENDERPANNLIST", chkIgnoreItem_pan.IsChecked.Value);
        }

        private void chkIgnoreItem_pan_Initialized(object sender, EventArgs e)
        {
            DrawPageOptions pageOpt = DorraLor.FpReport.Config.ConfigRead.ReadPageDrawOpt("RENDERPANNLIST", "PAGEOPTIONS");
            chkIgnoreItem_pan.IsChecked = pageOpt.ignoreItemLabel;
        }

        private void chkIgnoreItem_fit_Click(object sender, RoutedEventArgs e)
        {
            DorraLor.FpReport.Config.ConfigRead.SetIgnoreItemLabel("RENDERFITTINGSLIST", chkIgnoreItem_fit.IsChecked.Value);
        }

        private void chkIgnoreItem_fit_Initialized(object sender, EventArgs e)
        {
            DrawPageOptions pageOpt = DorraLor.FpReport.Config.ConfigRead.ReadPageDrawOpt("RENDERFITTINGSLIST", "PAGEOPTIONS");
            chkIgnoreItem_fit.IsChecked = pageOpt.ignoreItemLabel;
        }

        private void chkIgnoreItem_opt_Click(object sender, RoutedEventArgs e)
        {
            DorraLor.FpReport.Config.ConfigRead.SetIgnoreItemLabel("RENDEROPTCUTTINGLIST", chkIgnoreItem_opt.IsChecked.Value);
        }

        private void chkIgnoreItem_opt_Initialized(object sender, EventArgs e)
        {
            DrawPageOptions pageOpt = DorraLor.FpReport.Config.ConfigRead.ReadPageDrawOpt("RENDEROPTCUTTINGLIST", "PAGEOPTIONS");
            chkIgnoreItem_opt.IsChecked = pageOpt.ignoreItemLabel;
        }

        /// <summary>
        /// Selects which radio groups the GetValuesIdx_* methods read. CuttingList and
        /// CuttingListArc both use the cutting-list mode buttons, with CuttingListArc taking its
        /// reference from the ...Arc buttons. MachiningsList uses only the ...Mac buttons.
        /// </summary>
        public enum ValuesIdxType
        {
            CuttingList = 0,
            CuttingListArc = 1,
            MachiningsList = 2
        }
        #endregion
        #endregion
    }
}
