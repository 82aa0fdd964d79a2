using System.ComponentModel;
using System.Text;
using System.Runtime.InteropServices;
using DorraLor.Core.Win32;

namespace DorraLor.Core.Win32
{
	/// <summary>
	/// Contiene i metodi di Win32 nella libreria winspool.drv
	/// http://msdn2.microsoft.com/en-us/library/ms921438.aspx Winspool
	/// </summary>
	public static class WinSpool
	{
		#region ----------------------- INVOKERS DLL -----------------------------

		/// <summary>
		/// Recupera la stampante predefinita per l'utente corrente.
		/// </summary>
		[DllImport("winspool.drv", EntryPoint = "GetDefaultPrinter", SetLastError = true, CharSet = CharSet.Auto)]
		private static extern bool GetDefaultPrinterInvoker(
			StringBuilder printer, ref int size);

		/// <summary>
		/// Imposta la stampante predefinita per l'utente corrente.
		/// </summary>
		[DllImport("winspool.drv", EntryPoint = "SetDefaultPrinter", SetLastError = true, CharSet = CharSet.Auto)]
		private static extern bool SetDefaultPrinterInvoker(
			string printer);

		#endregion  [INVOKERS DLL]

		/// <summary>
		/// Shared by every caller in the process because the class is static; default false means
		/// no broadcast.
		/// </summary>
		static bool _notifyRunningApps;

		#region -------------------- PUBLIC PROPERTIES ------------------------

		/// <summary>
		/// Indica se informare i programmi in esecuzione del cambiamento dei
		/// parametri di sistema. 
		/// </summary>
		public static bool NotifyRunningApps
		{
			get { return _notifyRunningApps; }
			set { _notifyRunningApps = value; }
		}

		/// <summary>
		/// Restituisce o imposta la stampante di default.
		/// </summary>
		/// <exception cref="Win32Exception"> 
		/// Se la funzione nativa ritorna un errore.</exception>
		public static string DefaultPrinter
		{
			get
			{
				// 512 characters of buffer; size is passed by reference and a name longer than
				// this makes the call fail and throw.
				int size = 512;
				StringBuilder printer = new StringBuilder(size);
				// On success the native call writes the name and updates size to the used length
				// including the terminator.
				if (!GetDefaultPrinterInvoker(printer, ref size))
				{
					//errore
					throw new Win32Exception(Marshal.GetLastWin32Error());
				}
				return printer.ToString();
			}
			set
			{
				// The printer name must match an installed printer exactly; an unknown name makes
				// the call fail and throw before any broadcast.
				if (!SetDefaultPrinterInvoker(value))
				{
					//errore
					throw new Win32Exception(Marshal.GetLastWin32Error());
				}

				// Broadcast only after a successful change; the 1000 ms timeout bounds the wait
				// per window so a hung application cannot block the setter forever.
				if (_notifyRunningApps)
				{
					//Notifica l'avvenuto cambiamento alle applicazioni 
					//in esecuzione
					User32.SendMessageTimeout(WindowHandle.BROADCAST,
						WindowMessage.WMI_WM_SETTINGCHANGE,
						SendMessageTimeoutFlags.SMTO_NORMAL, 1000);
				}
			}
		}

		#endregion  [PUBLIC PROPERTIES]
		
	}
}
