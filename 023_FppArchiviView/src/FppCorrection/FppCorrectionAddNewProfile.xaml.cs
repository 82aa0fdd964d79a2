using System.Windows;
using FppTranslator;

namespace FppArchivi.View.FppCorrection
{
	/// <summary>
	/// Scelta del profilo da aggiungere alle correzioni della serie (DataContext AddNewProfileViewModel).
	/// </summary>
	public partial class FppCorrectionAddNewProfile : Window
	{
		public FppCorrectionAddNewProfile()
		{
			InitializeComponent();

			this.lb_Profilo.Content = FppTranslatorMsg.GetValue("CODICE_PROFILO", "");
			this.bt_ok.Content = FppTranslatorMsg.GetValue("OK", "");
			this.bt_annulla.Content = FppTranslatorMsg.GetValue("ANNULLA_2", "");
		}
	}
}
