/*
 * Builds the list of profiles with no corrections for an add-profile dialog, with the aesthetic
 * lines each profile may take, and closes the dialog through OK and Cancel commands bound to the
 * window. Setting ListAssignedProfilo makes the view re-read ListNotAssignedProfilo. Each read of
 * ListNotAssignedProfilo reloads every aesthetic line from BOCorrection into
 * ListLineaEsteticaProfilo, filters the assigned profiles, maps them to AddProfiloVM and selects
 * the first one. Selecting a profile then picks its principal line, so SelectedProfilo and
 * SelectedLineaEsteticaProfilo change together.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using DorraLor.FpPro.Dal_m;
using FppArchivi.BO.FppCorrection;
using FppArchivi.Model.FppCorrection;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;

namespace FppArchivi.ViewModel.FppCorrection
{
    /// <summary>
    /// Summary description for AddNewProfileViewModel.
    /// </summary>
    public class AddNewProfileViewModel : ViewModelBase
    {
        #region Private Variable
        
        /// <summary>
        /// Created lazily on first read of CmdOk and reused afterwards.
        /// </summary>
        private ICommand _cmdOk;
        private ICommand _cmdAnnulla;
        /// <summary>
        /// Business object used to read every aesthetic line and each profile's line links.
        /// </summary>
        private BOCorrection _bo;

        private AddProfiloVM _selectedProfilo;
        private LineaEsteticaProfiloVM _selectedLineaEsteticaProfilo;
        /// <summary>
        /// Filled on every read of ListNotAssignedProfilo, and read by
        /// mapListProfiloVMToAddProfiloVM to look lines up by Id.
        /// </summary>
        private ICollection<LineaEsteticaProfiloVM> _listLineaEsteticaProfilo;
        private System.Collections.ObjectModel.ObservableCollection<ProfiloVM> _listAssignedProfilo;
        private System.Collections.ObjectModel.ObservableCollection<AddProfiloVM> _listNotAssignedProfilo;
        #endregion

        #region Constructor
        
        public AddNewProfileViewModel()
        {
            _bo = new BOCorrection();
        }
        #endregion

        #region Public Method
        


        public AddProfiloVM SelectedProfilo
        {
            get { return _selectedProfilo; }
            set 
            { 
                if(_selectedProfilo!=value)
                {
                    _selectedProfilo = value;
                    // If the new profile is null or has no line collection, the previous line
                    // selection is kept.
                    if (_selectedProfilo != null && _selectedProfilo.LineeEsteticheProfilo != null)
                    {
                        // The line flagged principal for this profile wins.
                        LineaEsteticaProfiloVM selLinea = _selectedProfilo.LineeEsteticheProfilo.Where(x => x.IsPrincipal == true).FirstOrDefault();
                        if (selLinea != null)
                            _selectedLineaEsteticaProfilo = selLinea;
                        else if (_selectedProfilo.LineeEsteticheProfilo.Count > 0)
                            _selectedLineaEsteticaProfilo = _selectedProfilo.LineeEsteticheProfilo.ElementAt(0).Clone() as LineaEsteticaProfiloVM;
                    }
                    RaisePropertyChanged("SelectedProfilo");
                    // Raised here because this setter is the one that changes the line selection.
                    RaisePropertyChanged("SelectedLineaEsteticaProfilo");
                }
            }
        }

        public LineaEsteticaProfiloVM SelectedLineaEsteticaProfilo
        {
            get { return _selectedLineaEsteticaProfilo; }
            set { _selectedLineaEsteticaProfilo = value; }
        }

        public ICollection<LineaEsteticaProfiloVM> ListLineaEsteticaProfilo
        {
            get { return _listLineaEsteticaProfilo; }
            set { _listLineaEsteticaProfilo = value; }
        }

        public System.Collections.ObjectModel.ObservableCollection<ProfiloVM> ListAssignedProfilo
        {
            // The getter is private, so bindings can only write this list.
            private get { return _listAssignedProfilo; }
            set 
            { 
                if(_listAssignedProfilo!=value)
                {
                    _listAssignedProfilo = value;
                    RaisePropertyChanged("ListAssignedProfilo");
                    // Tells the view to read ListNotAssignedProfilo again, and that read rebuilds
                    // the list from the new assigned profiles.
                    RaisePropertyChanged("ListNotAssignedProfilo");
                }
            }
        }

        public System.Collections.ObjectModel.ObservableCollection<AddProfiloVM> ListNotAssignedProfilo
        {
            get
            {
                // Must run before the profile mapping, which looks each line up by Id in
                // _listLineaEsteticaProfilo.
                mapListLineaEsteticaToLineaEsteticaProfiloVM(_bo.GetAllLineaEsteticaProfilo(), ref _listLineaEsteticaProfilo);
                if (_listAssignedProfilo != null)
                {
                    // Keeps only profiles whose correction collection is empty. For example, with
                    // three assigned profiles of which two have no corrections, the dialog lists
                    // two AddProfiloVM.
                    List<ProfiloVM> lNotAssignedProfilo = _listAssignedProfilo.Where(x => x.CorrezioneProfiliVM.Count < 1).ToList();
                    if (lNotAssignedProfilo != null)
                        mapListProfiloVMToAddProfiloVM(lNotAssignedProfilo, ref _listNotAssignedProfilo);
                    else
                        _listNotAssignedProfilo = new System.Collections.ObjectModel.ObservableCollection<AddProfiloVM>();
                }
                // Each read also selects the first profile, which moves
                // SelectedLineaEsteticaProfilo to that profile's principal line.
                if (_listNotAssignedProfilo != null && _listNotAssignedProfilo.Count > 0)
                {
                    SelectedProfilo = _listNotAssignedProfilo[0];
                }
                return _listNotAssignedProfilo;
            }
            set{_listNotAssignedProfilo = value;}
        }

        #endregion
        #region CmdOk
        /// <summary>
        /// Get the CmdOk command
        /// </summary>
        public ICommand CmdOk
        {
            get
            {
                if (_cmdOk == null)
                {
                    // The command takes the dialog window as its parameter.
                    _cmdOk = new RelayCommand<Window>(CmdOkExecute, CanCmdOkExecute);
                }
                return _cmdOk;
            }
        }

        /// <summary>
        /// Can execute the CmdOk command
        /// </summary>
        bool CanCmdOkExecute(Window arg)
        {
            return true;
        }

        /// <summary>
        /// Execute the CmdOk command
        /// </summary>
        void CmdOkExecute(Window obj)
        {
            if (obj != null)
            {
                // DialogResult true lets the code that opened the window with ShowDialog see that
                // the user confirmed.
                obj.DialogResult = true;
                obj.Close();
            }
        }
        #endregion

        #region CmdAnnulla
        /// <summary>
        /// Get the CmdAnnulla command
        /// </summary>
        public ICommand CmdAnnulla
        {
            get
            {
                if (_cmdAnnulla == null)
                {
                    _cmdAnnulla = new RelayCommand<Window>(CmdAnnullaExecute, CanCmdAnnullaExecute);
                }
                return _cmdAnnulla;
            }
        }

        /// <summary>
        /// Can execute the CmdAnnulla command
        /// </summary>
        bool CanCmdAnnullaExecute(Window arg)
        {
            return true;
        }

        /// <summary>
        /// Execute the CmdAnnulla command
        /// </summary>
        void CmdAnnullaExecute(Window obj)
        {
            if (obj != null)
            {
                // DialogResult false tells the caller of ShowDialog that the dialog was cancelled.
                obj.DialogResult = false;
                obj.Close();
            }
        }
        #endregion

        #region AutoMapper
        
        #region LineaEsteticaProfilo.list to LineaEsteticaProfiloVM.list
        /// <summary>
        /// This Method map a list of LineaEsteticaProfilo to ICollection<LineaEsteticaProfiloVM>
        /// </summary>
        /// <date>07/11/2014</date>
        private void mapListLineaEsteticaToLineaEsteticaProfiloVM(ICollection<LineaEsteticaProfilo> lLineaEsteticaProfilo, ref ICollection<LineaEsteticaProfiloVM> lLineaEsteticaProfiloVM)
        {
            // With a null input, the caller's collection is left as it was.
            if (lLineaEsteticaProfilo != null)
            {
                // A new list is assigned through the ref parameter, so ListLineaEsteticaProfilo
                // gets a new collection instead of an updated one.
                lLineaEsteticaProfiloVM = new List<LineaEsteticaProfiloVM>();
                LineaEsteticaProfiloVM lineaEsteticaProfiloVM = null;
                foreach (LineaEsteticaProfilo lineaEsteticaProfilo in lLineaEsteticaProfilo)
                {
                    mapLineaEsteticaToLineaEsteticaVM(lineaEsteticaProfilo, ref lineaEsteticaProfiloVM);
                    lLineaEsteticaProfiloVM.Add(lineaEsteticaProfiloVM);
                }
            }
        }

        /// <summary>
        /// This Method map a LineaEsteticaProfilo to LineaEsteticaProfiloVM
        /// </summary>
        /// <date>07/11/2014</date>
        private void mapLineaEsteticaToLineaEsteticaVM(LineaEsteticaProfilo lineaEsteticaProfilo, ref LineaEsteticaProfiloVM lineaEsteticaProfiloVM)
        {
            if (lineaEsteticaProfilo != null)
            {
                // Each non-null entry gets a new view-model carrying only Id, line name and GUID.
                lineaEsteticaProfiloVM = new LineaEsteticaProfiloVM();
                lineaEsteticaProfiloVM.Id = lineaEsteticaProfilo.Id;
                lineaEsteticaProfiloVM.LineaEsteticaProfilo = lineaEsteticaProfilo.LineaEstetica;
                lineaEsteticaProfiloVM.GUID = lineaEsteticaProfilo.GUID;
            }
        }
        #endregion

        #region ProfiloVM.list to AddProfiloVM.list
        /// <summary>
        /// This Method map a List<ProfiloVM> to List<AddProfiloVM>
        /// </summary>
        /// <date>15/10/2014</date>
        private void mapListProfiloVMToAddProfiloVM(ICollection<ProfiloVM> lProfiloVM, ref System.Collections.ObjectModel.ObservableCollection<AddProfiloVM> lAddProfiloVM)
        {
            if (lProfiloVM != null)
            {
                // Replaces the caller's collection through the ref parameter with a new
                // ObservableCollection.
                lAddProfiloVM = new System.Collections.ObjectModel.ObservableCollection<AddProfiloVM>();
                AddProfiloVM addProfiloVM = null;
                foreach (ProfiloVM profiloVM in lProfiloVM)
                {
                    addProfiloVM = new AddProfiloVM();
                    addProfiloVM.IdProfilo = profiloVM.Id;
                    addProfiloVM.Codice = profiloVM.Codice;
                    // Reads from the business object the links between this profile and its
                    // aesthetic lines, with the principal flag for each.
                    ICollection<LineaEsteticaProfilo_Profilo> allLinee = _bo.GetAllLineaEsteticaProfiloById(profiloVM.Id);
                    if(allLinee!=null)
                    {
                        addProfiloVM.LineeEsteticheProfilo = new List<LineaEsteticaProfiloVM>();
                        // A blank line goes first in each profile's list.
                        addProfiloVM.LineeEsteticheProfilo.Add(new LineaEsteticaProfiloVM());

                        foreach(LineaEsteticaProfilo_Profilo lEst in allLinee)
                        {
                            // Each profile gets its own copy of the line from
                            // ListLineaEsteticaProfilo, so IsPrincipal is set per profile.
                            LineaEsteticaProfiloVM est = _listLineaEsteticaProfilo.Where(x => x.Id == lEst.IdLineaEstetica).FirstOrDefault();
                            // A link whose IdLineaEstetica is not in the loaded line list is
                            // skipped.
                            if(est!=null)
                            {
                                est = est.Clone() as LineaEsteticaProfiloVM;
                                est.IsPrincipal = lEst.IsLineaEsteticaPrincipale;
                                addProfiloVM.LineeEsteticheProfilo.Add(est);
                            }
                        }
                    }
                    lAddProfiloVM.Add(addProfiloVM);
                }
            }
        }

        #endregion
        #endregion 
    }
}
