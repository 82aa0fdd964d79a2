/*
 * Exposes one command that a view can bind to. The command is built on the first read of the
 * property and cached in a backing field, and it always reports that it can run.
 */
using NorreRex.BO;
using FppLogManager;
using GalaSoft.MvvmLight.Command;
using NorreRex.ViewModel.FppCompAuto;
using System;
using System.Windows;
using System.Windows.Input;

namespace NorreRex.ViewModel.TornevioCompAuto
{
    public class SummaryViewModel
    {
        #region "--- Command ---"

        private ICommand _cmdCreateElements;
        public ICommand CmdCreateElements
        {
            get
            {
                // Later reads return the cached instance; if construction throws, the field stays
                // null and the next read tries again.
                if (_cmdCreateElements == null)
                {
                    try
                    {
                        // The handlers take object, yet they fit the typed parameter because
                        // method group conversion allows a wider reference parameter type.
                        _cmdCreateElements = new RelayCommand<MainCompAutoViewModel>(CreateElementsExecute, CanCreateElementsExecute);
                    }
                    catch (Exception e)
                    {
                        FppLogManager.LogManager.WriteLogException("NextCommand: ->" + e.ToString());
                        MessageBox.Show(e.Message, "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                }
                // Returns null if construction failed after logging and showing the error.
                return this._cmdCreateElements;
            }
        }


        private bool CanCreateElementsExecute(object param)
        {
            return true;
        }
        private void CreateElementsExecute(object param)
        {
        }

        #endregion

        public SummaryViewModel()
        {

        }
    }
}
