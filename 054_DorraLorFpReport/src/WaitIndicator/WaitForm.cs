using FppTranslator;
using System.Data;
using System.Windows.Forms;

namespace WaitIndicator
{
	public partial class WaitForm : Form
	{
		private delegate void CloseDelegate();
		private static WaitForm splashForm;
		private static readonly System.Threading.ManualResetEvent formReady = new System.Threading.ManualResetEvent(true);
		public Label _lblPage;

		public WaitForm()
		{
			InitializeComponent();
			this._lblPage.Text = FppTranslatorMsg.GetValue("ATTENDERE_PREGO", "");
		}

		/// <summary>
		/// Display the Form 
		/// </summary>
		public static void ShowSplashScreen()
		{
			// The form runs its own message loop on a separate STA thread, so it keeps repainting
			// while the calling thread renders. As a background thread it does not keep the
			// process alive.
			System.Threading.Thread splashThread = new System.Threading.Thread(new System.Threading.ThreadStart(WaitForm.ShowForm));
			splashThread.IsBackground = true;
			splashThread.SetApartmentState(System.Threading.ApartmentState.STA);
			formReady.Reset();
			splashThread.Start();
		}
		private static void ShowForm()
		{
			splashForm = new WaitForm();
			splashForm.StartPosition = FormStartPosition.CenterScreen;
			splashForm.HandleCreated += (sender, e) => formReady.Set();
			Application.Run(splashForm);
		}

		/// <summary>
		/// Close the Form 
		/// </summary>
		public static void CloseForm()
		{
			// The form belongs to the splash thread, so closing goes through Invoke. It first waits
			// until ShowForm has assigned splashForm and created its handle.
			formReady.WaitOne();
			splashForm.Invoke(new CloseDelegate(WaitForm.CloseFormInternal));
		}
		private static void CloseFormInternal()
		{
			splashForm.Close();
		}


	}
}
