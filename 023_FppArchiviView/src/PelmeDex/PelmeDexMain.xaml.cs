using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using FppArchivi.ViewModel.PelmeDex;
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
			PelmeDexViewModel vm = this.DataContext as PelmeDexViewModel;
			// The view model asks the view to close through CloseSignal once it has saved.
			vm.PropertyChanged += (s, e) =>
			{
				if (e.PropertyName == "CloseSignal" && vm.CloseSignal)
					this.Close();
			};
		}

		private void grid_CellEditEnding(object sender, DataGridCellEditEndingEventArgs e)
		{
			PelmeDexViewModel vm = this.DataContext as PelmeDexViewModel;
			if (sender == grid_Apribili)
				vm.CellEditEndingApribiliCommand.Execute(e.Row.Item);
			else if (sender == grid_FacMntTrv)
				vm.CellEditEndingFacMntTrvCommand.Execute(e.Row.Item);
			else if (sender == grid_FacPress)
				vm.CellEditEndingFacPressCommand.Execute(e.Row.Item);
		}

		private void grid_RowEditEnding(object sender, DataGridRowEditEndingEventArgs e)
		{
			PelmeDexViewModel vm = this.DataContext as PelmeDexViewModel;
			if (sender == grid_Apribili)
				vm.SelectionChangedCommandApribili.Execute(e.Row.Item);
			else if (sender == grid_FacMntTrv)
				vm.SelectionChangedCommandFacMntTrv.Execute(e.Row.Item);
			else if (sender == grid_FacPress)
				vm.SelectionChangedCommandFacPress.Execute(e.Row.Item);
		}
	}
}
