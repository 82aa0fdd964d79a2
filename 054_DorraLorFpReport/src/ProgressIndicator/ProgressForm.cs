using FppTranslator;
using System.Data;
using System.Windows.Forms;

namespace ProgressIndicator
{
	public partial class ProgressForm : Form
	{
		private delegate void CloseDelegate();
		private static ProgressForm splashForm;
		public Label _lblPage;

		public ProgressForm()
		{
			InitializeComponent();
			this._lblPage.Text = FppTranslatorMsg.GetValue("RENDERING_REPORT", "");

		}

		/// <summary>
		/// Display the Form 
		/// </summary>
		public static void ShowSplashScreen()
		{
			// The form runs its own message loop on a separate STA thread, so it stays responsive
			// while the caller renders. As a background thread it never keeps the process alive.
			System.Threading.Thread splashThread = new System.Threading.Thread(new System.Threading.ThreadStart(ProgressForm.ShowForm));
			splashThread.IsBackground = true;
			splashThread.SetApartmentState(System.Threading.ApartmentState.STA);
			splashThread.Start();
		}
		private static void ShowForm()
		{
			splashForm = new ProgressForm();
			splashForm.StartPosition = FormStartPosition.CenterScreen;
			Application.Run(splashForm);
		}

		/// <summary>
		/// Close the Form 
		/// </summary>
		public static void CloseForm()
		{
			// The close is marshalled to the thread that owns the form. Call this only after
			// ShowForm has assigned splashForm and its window handle exists.
			splashForm.Invoke(new CloseDelegate(ProgressForm.CloseFormInternal));
		}
		private static void CloseFormInternal()
		{
			splashForm.Close();
		}


	}
}
