using System;
using CysaRio.Model;
using CysaRio.View;

namespace CysaRio.BO.Util
{


    public class UtilStartWizard
    {
        /// <summary>
        /// Avvia finestra Wizard.
        /// </summary>
        /// <param name="TypeScorr">scorrimento minimo 1 massimo 2(minimo 1 se fisso, 2 se apertura a libro)</param>
        /// <param name="NumBinari">numero binari</param>
        /// <param name="PrmSelected">parametro selezionato</param>
        /// <param name="SlidStruct">struttura wizard completa</param>
        /// <param name="SighInt">True se sigillo interno</param>

        public int Start(int TypeScorr, int NumBinari, string PrmSelected, ref SliderStruct SlidStruct, bool SighInt)
        {
            // An empty parameter falls back to "SX-03". A null one throws here, before any window
            // is created.
            if (PrmSelected.Equals(string.Empty))
            {
                PrmSelected = "SX-03";
            }
            
            // This overload passes only the sash count from the struct. StartModify instead hands
            // over the whole struct so the wizard opens with its current values.
            MainWindow lstart = new MainWindow(TypeScorr, NumBinari, SlidStruct.SashesNumber, PrmSelected, SighInt);

            try
            {
                // ShowDialog returns a nullable bool, and HasValue holds once the window has
                // closed whether it was accepted or cancelled, so the view model's result is read
                // in both cases. Only a missing result gives 0.
                if (lstart.ShowDialog().HasValue)
                {
                    // This replaces the caller's struct with the instance the wizard edited. The
                    // cast assumes the window's DataContext is a StartWizardViewModel.
                    SlidStruct = (lstart.DataContext as ViewModel.StartWizardViewModel).SliderStruct;
                    return (lstart.DataContext as ViewModel.StartWizardViewModel).DialogRetval;
                }

                return 0;
            }
            catch (Exception ex)
            {
                FppLogManager.LogManager.WriteLogException(ex.ToString());
                // The exception is rethrown with throw rather than throw ex, which keeps the
                // original stack trace after it has been logged.
                throw;
            }

        }




          /// <summary>
        /// Avvia finestra Wizard.
        /// </summary>
        /// <param name="TypeScorr">scorrimento minimo 1 massimo 2(minimo 1 se fisso, 2 se apertura a libro)</param>
        /// <param name="NumBinari">numero binari</param>
        /// <param name="PrmSelected">parametro selezionato</param>
        /// <param name="SlidStruct">struttura slider</param>
        /// <param name="SighInt">True se sigillo interno</param>

        public int StartModify(int TypeScorr, int NumBinari, string PrmSelected, ref SliderStruct SlidStruct, bool SighInt)
        {
            if (PrmSelected.Equals(string.Empty))
            {
                PrmSelected = "SX-03";
            }

            MainWindow lstart = new MainWindow(TypeScorr, NumBinari,  PrmSelected, SlidStruct, SighInt);

            try
            {
                if (lstart.ShowDialog().HasValue)
                {
                    SlidStruct = (lstart.DataContext as ViewModel.StartWizardViewModel).SliderStruct;
                    return (lstart.DataContext as ViewModel.StartWizardViewModel).DialogRetval;
                }

                return 0;
            }
            catch (Exception ex)
            {
                FppLogManager.LogManager.WriteLogException(ex.ToString());
                throw;
            }

        }



          /// <summary>
        /// Avvia finestra Wizard.
        /// </summary>
        /// <param name="TypeScorr">scorrimento minimo 1 massimo 2(minimo 1 se fisso, 2 se apertura a libro)</param>
        /// <param name="NumBinari">numero binari</param>
        /// <param name="PrmSelected">parametro selezionato</param>
        /// <param name="NumAnte">Numeridi ante impostate per questo profilo in precedenze da riallineare autoamticamente ai binari.NB Il numero di ante può essere minore di quello impostato per permettere il riallineamento ai binari</param>
        /// <param name="SighInt">True se sigillo interno</param>

        public int Start(int TypeScorr, int NumBinari, int NumAnte, string PrmSelected, bool SighInt)
        {
            // This overload leaves PrmSelected as given, so an empty value reaches the window
            // unchanged. No struct is returned, only the result code.
            MainWindow lstart = new MainWindow(TypeScorr, NumBinari, NumAnte, PrmSelected, SighInt);

            try
            {
                lstart.ShowDialog();

                // The result is read whatever ShowDialog returned, so cancelling still yields
                // DialogRetval rather than 0.
                return (lstart.DataContext as ViewModel.StartWizardViewModel).DialogRetval;
            }
            catch (Exception ex)
            {
                FppLogManager.LogManager.WriteLogException(ex.ToString());
                throw;
            }
        }



     
    }

    
}
