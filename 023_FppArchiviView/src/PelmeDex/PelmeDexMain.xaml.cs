using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using FppArchivi.ViewModel.PelmeDex;
using GalaSoft.MvvmLight.Command;
using FppTranslator;

namespace FppArchivi.View.PelmeDex
{
	/// <summary>
	/// Contatti grafici per tipo (apribili, facciate montanti/traversi, facciate pressori); DataContext PelmeDexViewModel.
	/// </summary>
	public partial class PelmeDexMain : Window
	{
		public PelmeDexMain()
		{
			InitializeComponent();

			this.bt_salva.Content = FppTranslatorMsg.GetValue("SALVA", "");
			this.tab_Apribili.Header = FppTranslatorMsg.GetValue("APRIBILI", "");
			this.tab_FacMntTrv.Header = FppTranslatorMsg.GetValue("FACCIATE_MONTANTI_TRAVERSI", "");
			this.tab_FacPress.Header = FppTranslatorMsg.GetValue("FACCIATE_PRESSORI", "");
			this.bt_delApribili.Content = this.bt_delFacMntTrv.Content = this.bt_delFacPress.Content = FppTranslatorMsg.GetValue("ELIMINA", "");
			PelmeDexViewModel vm = this.DataContext as PelmeDexViewModel;
			// The view model asks the view to close through CloseSignal once it has saved.
			vm.PropertyChanged += (s, e) =>
			{
				if (e.PropertyName == "CloseSignal" && vm.CloseSignal)
					this.Close();
			};
		}

		/// <summary>
		/// A committed row goes to the view model once the grid has written it to its item: a new
		/// row is added to the contacts (with the warning when its series already has one), an
		/// existing row's Dx and Dy are copied to the contact of its series.
		/// </summary>
		private void grid_RowEditEnding(object sender, DataGridRowEditEndingEventArgs e)
		{
			if (e.EditAction != DataGridEditAction.Commit)
				return;
			PelmeDexViewModel vm = this.DataContext as PelmeDexViewModel;
			bool isNew = e.Row.IsNewItem;
			RelayCommand<object> command = null;
			if (sender == grid_Apribili)
				command = isNew ? vm.SelectionChangedCommandApribili : vm.CellEditEndingApribiliCommand;
			else if (sender == grid_FacMntTrv)
				command = isNew ? vm.SelectionChangedCommandFacMntTrv : vm.CellEditEndingFacMntTrvCommand;
			else if (sender == grid_FacPress)
				command = isNew ? vm.SelectionChangedCommandFacPress : vm.CellEditEndingFacPressCommand;
			object item = e.Row.Item;
			Dispatcher.BeginInvoke(new Action(() => command.Execute(item)));
		}
	}
}
