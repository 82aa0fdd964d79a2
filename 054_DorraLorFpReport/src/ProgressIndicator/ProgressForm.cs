using FppTranslator;
using System.Data;
using System.Windows.Forms;

namespace ProgressIndicator
{
	public partial class ProgressForm : Form
	{
		private delegate void CloseDelegate();
		private static ProgressForm splashForm;
		private static readonly System.Threading.ManualResetEvent formReady = new System.Threading.ManualResetEvent(true);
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
			formReady.Reset();
			splashThread.Start();
		}
		private static void ShowForm()
		{
			splashForm = new ProgressForm();
			splashForm.StartPosition = FormStartPosition.CenterScreen;
			// Create the window handle on this thread before CloseForm may use it.
			System.IntPtr handle = splashForm.Handle;
			formReady.Set();
			Application.Run(splashForm);
		}

		/// <summary>
		/// Close the Form 
		/// </summary>
		public static void CloseForm()
		{
			// The close is marshalled to the thread that owns the form. After ShowSplashScreen it
			// waits until ShowForm has assigned splashForm and its window handle exists.
			formReady.WaitOne();
			splashForm.Invoke(new CloseDelegate(ProgressForm.CloseFormInternal));
		}
		private static void CloseFormInternal()
		{
			splashForm.Close();
		}


	}
}
