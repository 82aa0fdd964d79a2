/*
 * Code-behind for a correction window. The constructor sets translated captions and fetches every
 * aesthetic line once through BOCorrection. After that, UI events change the profiles held by the
 * CorrectionViewModel. An AddNewProfileMessage opens a modal dialog that shares the parent's
 * profile list, and on OK it appends an INSERT correction to the chosen profile. Pressing Delete
 * in a correction grid asks for confirmation by messenger and moves the row into the profile's
 * deleted list. Starting a cell edit rebuilds the aesthetic lines the row may pick, by joining the
 * cached list with the lines assigned to that profile.
 */
using FppArchivi.BO.FppCorrection;
using FppArchivi.Model.FppCorrection;
using FppArchivi.ViewModel.FppCorrection;
using FppArchivi.ViewModel.FppCorrection.Message;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using DorraLor.FpPro.Dal_m;

using ResourceLibrary;
using ResourceLibrary.Messages;
using GalaSoft.MvvmLight.Messaging;
using FppTranslator;

namespace FppArchivi.View.FppCorrection
{
	/// <summary>
	/// Interaction logic for FppCorrectionMainWindow.xaml
	/// </summary>
	public partial class FppCorrectionMainWindow : BaseWindow
	{
		/// <summary>
		/// Created once in the constructor and reused by the edit handler for its per-profile
		/// queries.
		/// </summary>
		private BOCorrection _bo;
		/// <summary>
		/// The full set of aesthetic lines, fetched once at construction; BeginningEdit joins it
		/// with each profile's assignments rather than fetching it again.
		/// </summary>
		private ICollection<LineaEsteticaProfilo> _listLineeEsteticheProfilo;
		public FppCorrectionMainWindow()
		{
			InitializeComponent();
			this.tb_SelezioneSerie.Content = FppTranslatorMsg.GetValue("SERIE", "");
			this.Textblock1.Content = FppTranslatorMsg.GetValue("CODICE_PROFILO", "");
			this.bt_ok.Content = FppTranslatorMsg.GetValue("OK", "");
			this.bt_annulla.Content = FppTranslatorMsg.GetValue("ANNULLA_2", "");
			this.bt_applica.Content = FppTranslatorMsg.GetValue("APPLICA", "");

			_bo = new BOCorrection();
			_listLineeEsteticheProfilo = _bo.GetAllLineaEsteticaProfilo();

			// Subscribes ShowAddNewProfile to AddNewProfileMessage, so sending that message opens
			// the add dialog.
			AttachMessage<AddNewProfileMessage>(ShowAddNewProfile);
		}

		/// <summary>
		/// The command receives the CancelEventArgs itself, so it can set Cancel and keep the
		/// window open.
		/// </summary>
		private void window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			((CorrectionViewModel)DataContext).CmdWindowClosing.Execute(e);
		}

		private void ShowAddNewProfile(AddNewProfileMessage obj)
		{
			//Run the add new process lineaEstetica profilo

			var addNewWindow = new FppCorrectionAddNewProfile();

			// The child gets the parent's own ListProfiliVM reference, not a separate list; if
			// either DataContext has another type, the dialog still opens but without that list.
			if (addNewWindow.DataContext != null
				&& addNewWindow.DataContext is AddNewProfileViewModel
				&& this.DataContext != null
				&& this.DataContext is CorrectionViewModel)
			{
				AddNewProfileViewModel childVM = addNewWindow.DataContext as AddNewProfileViewModel;
				CorrectionViewModel parentVM = this.DataContext as CorrectionViewModel;
				childVM.ListAssignedProfilo = parentVM.ListProfiliVM;
			}

			var showAddNewProfile = addNewWindow.ShowDialog();
			// Only an OK result, where ShowDialog returns true, applies the selection; cancelling
			// or closing returns false and nothing changes.
			if (showAddNewProfile.HasValue && showAddNewProfile.Value && addNewWindow.DataContext != null && addNewWindow.DataContext is AddNewProfileViewModel)
			{
				var childVM = addNewWindow.DataContext as AddNewProfileViewModel;
				if (this.DataContext != null && this.DataContext is CorrectionViewModel)
				{
					var parentVM = this.DataContext as CorrectionViewModel;
					if (null != childVM.SelectedProfilo)
					{
						// Looks up the profile by code in the parent's list, so the new correction
						// attaches to the instance the main grid shows.
						FppArchivi.Model.FppCorrection.ProfiloVM profilo = parentVM.ListProfiliVM.First(x => x.Codice == childVM.SelectedProfilo.Codice);
						if (null != profilo)
						{
							// Both the profile and its new correction are flagged INSERT. The
							// correction is marked changed and takes its element type from the
							// parent's selected description. IsVisible is set so the profile
							// shows.
							profilo.OperationType = OperationType.INSERT;
							CorrezioneProfiloVM cpVM = new CorrezioneProfiloVM();
							cpVM.Correzione = childVM.SelectedProfilo.Correction;
							cpVM.LineaEsteticaProfiloVM = childVM.SelectedLineaEsteticaProfilo;
							cpVM.ProfiloParent = profilo;
							cpVM.Tipo = parentVM.SelectedDescrizioneValore.ElementType;
							cpVM.OperationType = OperationType.INSERT;
							cpVM.IsChanged = true;
							profilo.CorrezioneProfiliVM.Add(cpVM);
							profilo.IsVisible = true;
						}

					}
				}
			}
		}

		private void grid_Correction_PreviewKeyDown(object sender, KeyEventArgs e)
		{
			if (null == sender || !(sender is DataGrid)) return;
			DataGrid dg = sender as DataGrid;
			// Only Delete is handled. The row removed is the one whose cell raised the key
			// (e.OriginalSource), not dg.SelectedItem.
			if (Key.Delete == e.Key)
			{
				ConfirmMessage mess = new ConfirmMessage("", FppTranslatorMsg.GetValue("CONFERMA_CANCELLAZIONE", ""));
				// BaseWindow asks modally, so these callbacks run before the key event ends and
				// Handled keeps the grid from deleting the row itself.
				mess.Yes = () =>
				{
					if (null != dg.DataContext && dg.DataContext is ProfiloVM)
					{
						var profiloParent = dg.DataContext as ProfiloVM;
						if (null != e.OriginalSource && e.OriginalSource is DataGridCell)
						{
							var cell = e.OriginalSource as DataGridCell;
							if (null != cell.DataContext && cell.DataContext is CorrezioneProfiloVM)
							{
								CorrezioneProfiloVM op = cell.DataContext as CorrezioneProfiloVM;
								// The correction is added to ListDeletedCorrection only when
								// Remove actually found it in the live list, so it is not listed
								// twice.
								op.OperationType = OperationType.DELETE;
								if (profiloParent.CorrezioneProfiliVM.Remove(op))
									profiloParent.ListDeletedCorrection.Add(op);
								// Notifies bindings to re-read IsVisible now that the correction
								// list has shrunk.
								profiloParent.RaisePropertyChanged(()=> profiloParent.IsVisible);
                                e.Handled = true;
								
							}
                            else
                            {
                                // Every branch of Yes, and No as well, sets Handled, so whether
                                // the user confirms or not, the grid does not run its own delete.
                                e.Handled = true;
                            }
						}
                        else
                        {
                            e.Handled = true;
                        }
					}
                    else
                    {
                        e.Handled = true;
                    }
				};
				mess.No = () => {
                    e.Handled = true;
                };
				Messenger.Default.Send(mess);
			}
		}

        /// <summary>
        /// Runs before any cell edit in a correction grid that sits in a GroupBox bound to a
        /// ProfiloVM. It either cancels the edit or publishes the lines the row may choose in
        /// parentVM.ListAvailableLineaEsteticaProfilo.
        /// </summary>
        private void grid_Correction_BeginningEdit(object sender, DataGridBeginningEditEventArgs e)
        {
            if (null != sender && sender is DataGrid)
            {
                DataGrid dg = sender as DataGrid;
                if (null != dg.Parent && dg.Parent is GroupBox)
                {
                    GroupBox parent = dg.Parent as GroupBox;
                    if (null != parent.DataContext && parent.DataContext is ProfiloVM)
                    {
                        // Load all line estetiche
                        ProfiloVM p = parent.DataContext as ProfiloVM;

                        ICollection<LineaEsteticaProfilo_Profilo> lLEPForProfilo = _bo.GetAllLineaEsteticaProfiloById(p.Id);
                        if (null != lLEPForProfilo)
                        {
                            //Disable Plus Sign in the row corresponding visually to the N+1 and N+2... row 
                            IEnumerable<CorrezioneProfiloVM> listCorrezioneProfilo = null;

                            listCorrezioneProfilo = p.CorrezioneProfiliVM.Where(x=>x.Tipo != BrareRel.ElementType.RULE);
                            
                            if (null != listCorrezioneProfilo)
                            {
                                // minNumberRows is one per assigned line plus one, minus one when
                                // an assignment has IdLineaEstetica 0. For example, 3 assignments
                                // with no 0 give 4. If the profile then has at most 4 non-RULE
                                // corrections, and the selected row is at index 4 or later and is
                                // a RULE, the edit is cancelled.
                                int minNumberRows = lLEPForProfilo.Count + 1;
								if (null != lLEPForProfilo.FirstOrDefault(x=>x.IdLineaEstetica == 0))
				                    minNumberRows--;
                                if ((minNumberRows >= listCorrezioneProfilo.Count()) &&
                                    (dg.SelectedIndex > -1) && (dg.SelectedIndex >= minNumberRows) &&
                                    null != dg.SelectedItem && dg.SelectedItem is CorrezioneProfiloVM &&
                                    ((CorrezioneProfiloVM)dg.SelectedItem).Tipo == BrareRel.ElementType.RULE )
                                {
                                    e.Cancel = true;
                                    return;
                                }
                            }
                            // End Disable Plus Sign in the rows corresponding to the N+1 and N+2... rows

                            // Load Line Estetiche available for corection depending on corection type RULE or COMMENT
                            
                            BrareRel.ElementType typeElement = BrareRel.ElementType.RULE;

                            // The element type defaults to RULE and is replaced by the parent's
                            // selected description type when one exists; it is then stamped onto
                            // the edited row.
                            CorrectionViewModel parentVM = null;
                            if (null != this.DataContext && this.DataContext is CorrectionViewModel)
                            {
                                parentVM = this.DataContext as CorrectionViewModel;
                                if (null != parentVM.SelectedDescrizioneValore)
                                    typeElement = parentVM.SelectedDescrizioneValore.ElementType;
                            }

                            // The inner join keeps only cached lines whose Id appears as an
                            // IdLineaEstetica assigned to this profile.
                            var lAvailableLE = (from s in _listLineeEsteticheProfilo
                                                join l in lLEPForProfilo
                                                on s.Id equals l.IdLineaEstetica
                                                select s).ToList();
                            // selecting DEFAULT Estetica Profilo with no RULE and COMMENT operation types
                            IEnumerable<CorrezioneProfiloVM> correzioniSenzaLinea = p.CorrezioneProfiliVM.Where(x => null == x.LineaEsteticaProfiloVM && x.Tipo != BrareRel.ElementType.RULE);
                            List<LineaEsteticaProfiloVM> lLineEsteticheDaSelezionare = new List<LineaEsteticaProfiloVM>();

                            // An empty LineaEsteticaProfiloVM, the default no-line choice, is
                            // offered only while no non-RULE correction is without a line.
                            if (null != correzioniSenzaLinea && correzioniSenzaLinea.Count() < 1)
                            {
                                lLineEsteticheDaSelezionare.Add(new LineaEsteticaProfiloVM());
                            }
                            mapListLineaEsteticaToLineaEsteticaProfiloVM(lAvailableLE, ref lLineEsteticheDaSelezionare);

                            // Lines already used by any correction of this profile are removed by
                            // Id, so two corrections cannot pick the same line.
                            IEnumerable<CorrezioneProfiloVM> correzioniConLinea = p.CorrezioneProfiliVM.Where(x => null != x.LineaEsteticaProfiloVM);
                            if (null != correzioniConLinea)
                            {
                                foreach (var item in correzioniConLinea)
                                {
                                    lLineEsteticheDaSelezionare.RemoveAll(x => item.LineaEsteticaProfiloVM.Id == x.Id);
                                }
                            }
                            if (null != e.Row && null != e.Row)
                            {
                                var currRow = e.Row;
                                if (currRow.DataContext != null && currRow.DataContext is CorrezioneProfiloVM)
                                {
                                    CorrezioneProfiloVM current = currRow.DataContext as CorrezioneProfiloVM;
                                    current.Tipo = typeElement;
                                    // The row's own current line is added back after that removal,
                                    // so its present value stays selectable. A row with Id 0 has
                                    // not been saved yet and is marked INSERT.
                                    if (current.LineaEsteticaProfiloVM != null)
                                    {
                                        lLineEsteticheDaSelezionare.Add(current.LineaEsteticaProfiloVM);
                                    }
                                    if (current.Id == 0)
                                    {
                                        current.OperationType = OperationType.INSERT;
                                    }

                                }

                            }

                            // The list is sorted by display text; its first entry becomes the
                            // default for a row that has no line yet.
                            lLineEsteticheDaSelezionare = lLineEsteticheDaSelezionare.OrderBy(x => x.LineaEsteticaProfilo).ToList();

                            if (null != parentVM)
                            {
                                parentVM.ListAvailableLineaEsteticaProfilo = lLineEsteticheDaSelezionare;
                            }
                            if (lLineEsteticheDaSelezionare.Count > 0 && null != e.Row && null != e.Row)
                            {
                                var currRow = e.Row;
                                if (currRow.DataContext != null && currRow.DataContext is CorrezioneProfiloVM)
                                {
                                    CorrezioneProfiloVM current = currRow.DataContext as CorrezioneProfiloVM;
                                    if (null == current.LineaEsteticaProfiloVM)
                                    {
                                        current.LineaEsteticaProfiloVM = lLineEsteticheDaSelezionare[0];
                                    }
                                }
                            }

                            // End Load Line Estetiche
                        }
                    }
                }
            }
        }

		/// <summary>
		/// Appends to the caller's list in place, and a null source leaves it unchanged. lepVM is
		/// reassigned only for non-null items, so a null item re-adds the previous item's VM, or
		/// null if it comes first.
		/// </summary>
		private void mapListLineaEsteticaToLineaEsteticaProfiloVM(ICollection<LineaEsteticaProfilo> lLineaEsteticaProfilo, ref List<LineaEsteticaProfiloVM> lLineaEsteticaProfiloVM)
		{
			if (null != lLineaEsteticaProfilo)
			{
				LineaEsteticaProfiloVM lepVM = null;
				foreach (var lep in lLineaEsteticaProfilo)
				{
					mapLineaEsteticaToLineaEsteticaVM(lep, ref lepVM);
					lLineaEsteticaProfiloVM.Add(lepVM);
				}
			}
		}

		/// <summary>
		/// Copies Id, GUID and the LineaEstetica text (into LineaEsteticaProfilo) onto a new VM. A
		/// null source leaves the ref argument untouched.
		/// </summary>
		private void mapLineaEsteticaToLineaEsteticaVM(LineaEsteticaProfilo lineaEsteticaProfilo, ref LineaEsteticaProfiloVM lineaEsteticaProfiloVM)
		{
			if (null != lineaEsteticaProfilo)
			{
				lineaEsteticaProfiloVM = new LineaEsteticaProfiloVM();
				lineaEsteticaProfiloVM.Id = lineaEsteticaProfilo.Id;
				lineaEsteticaProfiloVM.LineaEsteticaProfilo = lineaEsteticaProfilo.LineaEstetica;
				lineaEsteticaProfiloVM.GUID = lineaEsteticaProfilo.GUID;
			}
		}
	}
}
