/*
 * The main wizard window copies its start data into the StartWizardViewModel that the XAML
 * provides as DataContext, and gives it a DlgIrdEditor. There are three entry modes: a new slider,
 * modifying an existing SliderStruct, and an IRD-only editor. In modify mode with orientation 1,
 * the struct's three file arrays are reversed in place, and Closing reverses them again before
 * freeing the view model's collections. Errors in the constructors are logged and shown, not
 * rethrown, so the window can still open with partial settings.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using CysaRio.Model;
using FppLogManager;
using CysaRio.ViewModel;
using System.Linq;
using System.Collections.ObjectModel;
using FppTranslator;
using ResourceLibrary;

using System.Windows.Threading;
using System.Data;


namespace CysaRio.View
{
    /// <summary>
    /// Logica di interazione per MainWindow.xaml
    /// </summary>
    public partial class MainWindow : BaseWindow
    {
        StartWizardViewModel _StartWizard;
        private SliderStruct SlidStruct;
        private UCIrdOpening _UCIrd;

        /// <summary>
        /// New-slider mode. Modified is false here, while modify mode sets it true.
        /// </summary>
        public MainWindow(int TypeScorr, int NumBinari, int NumAnte, string PrmSelected,bool SighInt)
        {
            try
            {
                InitializeComponent();
                _StartWizard = (StartWizardViewModel)DataContext;
                _StartWizard.SelectedOrientation = TypeScorr;
                _StartWizard.NumBinari = NumBinari;
                _StartWizard.NumAnte = NumAnte;
                _StartWizard.Modified = false;
                _StartWizard.MainWindow = this;
                // This editor hides instead of closing, so the wizard keeps reusing this one
                // instance.
                _StartWizard.DlgIrdEditor = new DlgIrdEditor(TypeScorr);
                _StartWizard.SighInt = SighInt;
                // The drawing the host selected gives the opening type, as in modify mode: a name
                // with "02" or "04" is opening type 1.
                _StartWizard.TypeOpening = PrmSelected.Contains("02") || PrmSelected.Contains("04") ? 1 : 0;
            }
            catch (Exception e)
            {
                LogManager.WriteLogException(e.ToString());
                MessageBox.Show(e.Message, "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Open modify mode
        /// </summary>
        public MainWindow(int TypeScorr, int NumBinari, string PrmSelected, SliderStruct SlidStruct,bool SighInt)
        {
            try
            {
                // The struct is kept in a field and also handed to the view model below.
                this.SlidStruct=SlidStruct;
                InitializeComponent();
                _StartWizard = (StartWizardViewModel)DataContext;
                _StartWizard.SelectedOrientation = TypeScorr;
                _StartWizard.NumBinari = NumBinari;
                _StartWizard.NumAnte = SlidStruct.SashesNumber;
                _StartWizard.SighInt = SighInt;
                _StartWizard.MainWindow = this;
                _StartWizard.IncrociAnteSormonto = Convert.ToBoolean(SlidStruct.AutoSormonti);
                _StartWizard.RiportiAnteComplanari = Convert.ToBoolean(SlidStruct.AutoRiporti);
                _StartWizard.SelectedLCKValue = SlidStruct.LCK;
                _StartWizard.SelectedHNDValue = SlidStruct.HND;
                _StartWizard.SelectedCustomHNDValue= SlidStruct.CustomHND;
                // Saved dimensions and formulas become editable strings, one entry per sash.
                _StartWizard.ListSashDim = CreateListSashDimInModify(SlidStruct.SashDim,SlidStruct.SashFormula);
                _StartWizard.SelectedHandleId = Convert.ToInt32(SlidStruct.SelectedHandleId);
                _StartWizard.Modified = true;
                _StartWizard.DlgIrdEditor = new DlgIrdEditor(TypeScorr);
                // Array.Reverse works in place, so the caller's SliderStruct arrays are changed
                // too. For example, files a,b,c read c,b,a while the window is open. Closing
                // reverses them back.
                if (TypeScorr == 1)
                {
                    Array.Reverse(SlidStruct.IRDFiles);
                    Array.Reverse(SlidStruct.PRMFiles);
                    Array.Reverse(SlidStruct.PRMIndexFiles);
                }
                _StartWizard.SliderStruct = SlidStruct;

                // Same naming rule as in the new-slider constructor: a PRM name containing "02" or
                // "04" gives opening type 1.
                var TypeOpen = 0;
                if (SlidStruct.PrmName.Contains("02") || SlidStruct.PrmName.Contains("04"))
                {
                    TypeOpen=1;
                }
                _StartWizard.TypeOpening = TypeOpen;
            }
            catch (Exception e)
            {
                LogManager.WriteLogException(e.ToString());
                MessageBox.Show(e.Message, "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Open just the IrdEditor
        /// </summary>
        public MainWindow(int numBinari,int orientation)
        {
            try
            {
                InitializeComponent();
                _StartWizard = (StartWizardViewModel)DataContext;
                _StartWizard.SelectedOrientation = orientation;


                _StartWizard.NumBinari = numBinari;
                _StartWizard.NumAnte = numBinari;
                _StartWizard.DlgIrdEditor = new DlgIrdEditor(orientation);

            }
            catch (Exception exc)
            {
                LogManager.WriteLogException(exc.ToString());
                MessageBox.Show("error in MainWindo: " + exc.Message);
            }
        }

        /// <summary>
        /// Builds `binari` tracks, each holding `ante` new Anta objects. For example, (2, 3) gives
        /// two Binario with three Anta each, and a zero count gives an empty collection.
        /// </summary>
        private ObservableCollection<Binario> CreateMatrixBinarioAnta(int binari, int ante)
        {

            ObservableCollection<Binario> Binari = new ObservableCollection<Binario>();
            for (int i = 0; i < binari; i++)
            {
                List<Anta> listAnteSx = new List<Anta>();
                Binario binario = new Binario();
                for (int j = 0; j < ante; j++)
                {
                    Anta antaX = new Anta();
                    listAnteSx.Add(antaX);
                }
                binario.Ante = listAnteSx;
                Binari.Add(binario);
            }
            return Binari;
        }

        /// <summary>
        /// sashFormula is indexed with sashDim's indices, so it must be at least as long. Each sash
        /// gets a label numbered from 1.
        /// </summary>
        private ObservableCollection<SashDim> CreateListSashDimInModify(double[] sashDim, string[] sashFormula)
        {
            ObservableCollection<SashDim> sashDimList = new ObservableCollection<SashDim>();
            for (int i = 0; i < sashDim.Length; i++)
            {
                // "X" is kept when there is no formula and the dimension is 0.
                string dim="X";
                if (!String.IsNullOrEmpty(sashFormula[i]) )
                {
                    dim = sashFormula[i];
                }
                else if (sashDim[i] != 0 && String.IsNullOrEmpty(sashFormula[i]))
                {
                    double offset = 0;
                    // A magnitude above 1000000 is read as an offset from X. For example, 1000250
                    // becomes "X+250" and -1000250 becomes "X-250". Exactly 1000000, or smaller
                    // values such as 850, are shown as plain numbers.
                    if (Math.Abs(sashDim[i])>1000000)
                    {
                        offset = (Math.Abs(sashDim[i]) -1000000);
                        if (sashDim[i] < 0)
                        {
                            offset = -offset;
                            // offset is already negative here, so its own minus sign supplies the
                            // operator.
                            dim = dim + offset.ToString();
                        }
                        else
                        {
                           dim = dim + "+" + offset;
                        }
                    }
                    else
                       dim = sashDim[i].ToString();
                }
                sashDimList.Add(new SashDim { Dimension = dim, Label = FppTranslatorMsg.GetValue("DIMENSIONE_ANTA","") +" "+ (1+i) });
            }
            return sashDimList;
        }

        /// <summary>
        /// This undoes the in-place reversal from modify mode, so the caller's arrays end in their
        /// original order, then frees the view model's collections. Errors are logged and not
        /// rethrown, and the close is not cancelled.
        /// </summary>
        private void BaseWindow_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                if (_StartWizard != null)
                {
                    if (_StartWizard.SelectedOrientation == 1)
                    {
                        Array.Reverse(_StartWizard.SliderStruct.IRDFiles);
                        Array.Reverse(_StartWizard.SliderStruct.PRMFiles);
                        Array.Reverse(_StartWizard.SliderStruct.PRMIndexFiles);
                    }

                    _StartWizard.FreeAllCollection();
                    // Once the field is cleared, a later Closing uses the DataContext branch
                    // instead.
                    _StartWizard = null;
                }
                else
                {
                    (DataContext as StartWizardViewModel).FreeAllCollection();
                }
            }
            catch (Exception exc)
            {
                LogManager.WriteLogException(exc.ToString());
            }
        }







    }
}
