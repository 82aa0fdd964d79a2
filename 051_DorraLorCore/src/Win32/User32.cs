using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace DorraLor.Core.Win32
{
	/// <summary>
	/// Contiene i metodi di Win32 nella libreria User32.DLL
	/// Fonte: http://msdn2.microsoft.com/en-us/library/aa383751.aspx
	/// </summary>
	public static class User32
	{
		#region ----------------------- INVOKERS DLL -----------------------------

		/// <summary>
		/// The SendMessageTimeout function sends the specified message to one or more
		/// windows. The function calls the window proc for each of those windows and 
		/// does not return until the time-out period has elapsed or the receiving 
		/// thread processes the message.
		/// </summary>
		[DllImport("User32.dll", EntryPoint = "SendMessageTimeout", SetLastError = true, CharSet = CharSet.Auto)]
		private static extern System.Int32 SendMessageTimeoutInvoker(
			HandleRef hWnd,
			uint msg, 
			UIntPtr wParam, 
			IntPtr lParam,
		    uint flags, 
			uint timeout, 
			out UIntPtr result);

		/// <summary>
		/// The PostMessage function places (posts) a message in the message 
		/// queue associated with the thread that created the specified window 
		/// and returns without waiting for the thread to process the message. 
		/// </summary>
		[DllImport("User32.dll", EntryPoint = "PostMessage", SetLastError = true, CharSet = CharSet.Auto)]
		private static extern bool PostMessageInvoker(
			HandleRef hWnd,
			uint msg, 
			UIntPtr wParam, 
			IntPtr lParam);

		/// <summary>
		/// The SendMessage function sends the specified message to another window, 
		/// window or windows. The SendMessage function calls the window procedure 
		/// for the specified window and does not return until the window procedure 
		/// has processed the message. 
		/// </summary>
		[DllImport("User32.dll", EntryPoint = "SendMessage", CharSet=CharSet.Auto)]
		private static extern Int32 SendMessageInvoker(
			HandleRef hWnd, 
			uint msg,
			UIntPtr wParam, 
			IntPtr lParam);

		/// <summary>
		/// Destroys an icon and frees any memory the icon occupied.
		/// </summary>
		[DllImport("User32.dll", EntryPoint = "DestroyIcon", SetLastError = true, CharSet = CharSet.Auto)]
		private static extern bool DestroyIconInvoker(
			HandleRef hIcon);

		/// <summary>
		/// The SetForegroundWindow function puts the thread that created the 
		/// specified window into the foreground and activates the window. 
		/// Keyboard input is directed to the window, and various visual cues are 
		/// changed for the user. 
		/// </summary>
		[DllImport("User32.dll", EntryPoint = "SetForegroundWindow", CharSet=CharSet.Auto)]
		private static extern bool SetForegroundWindowInvoker(HandleRef hWnd);

		/// <summary>
		/// The MoveWindow function changes the position and dimensions of the
		/// specified window. For a top-level window, the position and dimensions 
		/// are relative to the upper-left corner of the screen. For a child window, 
		/// they are relative to the upper-left corner of the parent window's client 
		/// area.
		/// </summary>
		[DllImport("User32.dll", EntryPoint = "MoveWindow", SetLastError = true, CharSet = CharSet.Auto)]
		private static extern bool MoveWindowInvoker(HandleRef hWnd, 
			int X, int Y, int nWidth, int nHeight, bool bRepaint);

		/// <summary>
		/// Retrieves the identifier of the thread that created the specified 
		/// window and, optionally, the identifier of the process that created 
		/// the window.
		/// </summary>
		[DllImport("User32.dll", EntryPoint = "GetWindowThreadProcessId", CharSet=CharSet.Auto)]
		private static extern uint GetWindowThreadProcessIdInvoker(
			HandleRef hWnd, out uint lpdwProcessId);

		/// <summary>
		/// The ShowWindow function sets the specified window's show state.
		/// </summary>
		[DllImport("user32.dll", EntryPoint = "ShowWindow", CharSet=CharSet.Auto)]
		private static extern bool ShowWindowInvoker(
			HandleRef hWnd, ShowWindowFlags nCmdShow);

		/// <summary>
		/// The SetWindowPos function changes the size, position, and Z order of a 
		/// child, pop-up, or top-level window. These windows are ordered according
		/// to their appearance on the screen. The topmost window receives the 
		/// highest rank and is the first window in the Z order.
		/// </summary>
		[DllImport("user32.dll", EntryPoint = "SetWindowPos", SetLastError = true, CharSet = CharSet.Auto)]
		private static extern bool SetWindowPosInvoker(		
			HandleRef hWnd,
			HandleRef hWndInsertAfter, 
			int X, 
			int Y, 
			int cx, 
			int cy, 
			SetWindowPosFlags uFlags);

		#endregion  [INVOKERS DLL]

		#region -------------------- PUBLIC METHODS ------------------------

		/// <summary>
		/// Invia un messaggio a una finestra.
		/// </summary>
		/// <param name="handle">Handle finestra richiesto.</param>
		/// <param name="message">Messaggio.</param>
		/// <param name="flags">Flags di invocazione.</param>
		/// <param name="timeout">Timeout in milllisecondi.</param>
		/// <returns>Il valore di ritorno specifica il risultato della 
		/// chiamata ed è dipendente dal messaggio inviato.</returns>
		/// <exception cref="Win32Exception"> 
		/// Se la funzione nativa ritorna un errore.</exception>
		public static UInt32 SendMessageTimeout(WindowHandle handle, 
			WindowMessage message, 
			SendMessageTimeoutFlags flags, 
			UInt32 timeout)
		{
			// The out parameter needs an initial value only to satisfy the compiler; the native
			// call overwrites it.
			UIntPtr result = UIntPtr.Zero;
			// A zero return means the call failed or timed out; with SMTO_ABORTIFHUNG or a timeout
			// the result is left unusable, so it is only read after the check.
			int res = SendMessageTimeoutInvoker(handle.Handle, 
				message.Message, message.WParamPtr, message.LParamPtr,
				(uint)flags, timeout, out result);
			// Win32Exception is built from Marshal.GetLastWin32Error, which is only meaningful
			// because the import declares SetLastError = true.
			if (res == 0)
			{
				//errore
				throw new Win32Exception(Marshal.GetLastWin32Error());
			}
			// The message result is truncated to 32 bits; any higher bits returned by a 64-bit
			// window procedure are dropped.
			return unchecked((UInt32)result.ToUInt64());
		}

		/// <summary>
		/// Invia un messaggio a una finestra.
		/// </summary>
		/// <param name="handle">Finestra richiesto.</param>
		/// <param name="message">Messaggio.</param>
		/// <param name="flags">Flags di invocazione.</param>
		/// <param name="timeout">Timeout in milllisecondi.</param>
		/// <returns>Il valore di ritorno specifica il risultato della 
		/// chiamata ed è dipendente dal messaggio inviato.</returns>
		/// <exception cref="Win32Exception"> 
		/// Se la funzione nativa ritorna un errore.</exception>
		public static UInt32 SendMessageTimeout(IWin32Window handle,
			WindowMessage message,
			SendMessageTimeoutFlags flags,
			UInt32 timeout)
		{
			// Wraps the Windows Forms window so both overloads share one native path; the handle
			// must stay alive until the call returns.
			return SendMessageTimeout(new WindowHandle(handle), message, 
				flags, timeout);
		}

		/// <summary>
		/// Versione "fire and forget" di SendMessage.
		/// Posta un messaggio in coda e ritorna immediatamente 
		/// senza attendere risposta. 
		/// </summary>
		/// <param name="handle">Finestra richiesto.</param>
		/// <param name="message">Messaggio.</param>
		public static void PostMessage(WindowHandle handle, 
			WindowMessage message)
		{
			// A false return means the message was not queued, for example when the target queue
			// is full or the handle is invalid; success only means queued, not processed.
			if (!PostMessageInvoker(handle.Handle, message.Message, 
				message.WParamPtr, message.LParamPtr))
			{
				//errore
				throw new Win32Exception(Marshal.GetLastWin32Error());
			}
		}

		/// <summary>
		/// Versione "fire and forget" di SendMessage.
		/// Posta un messaggio in coda e ritorna immediatamente 
		/// senza attendere risposta. 
		/// </summary>
		/// <param name="handle">Finestra richiesto.</param>
		/// <param name="message">Messaggio.</param>
		public static void PostMessage(IWin32Window handle,
			WindowMessage message)
		{
			// Same rules as the WindowHandle overload; nothing waits for the receiving thread.
			PostMessage(new WindowHandle(handle), message);
		}

		/// <summary>
		/// Invia un messaggio a una finestra.
		/// </summary>
		/// <param name="handle">Handle finestra richiesto.</param>
		/// <param name="message">Messaggio.</param>
		/// <returns>Il valore di ritorno specifica il risultato della 
		/// chiamata ed è dipendente dal messaggio inviato.</returns>
		public static Int32 SendMessage(WindowHandle handle, 
			WindowMessage message)
		{
			// No error check here: the import lacks SetLastError, and the return value is
			// message-specific, so zero is not necessarily a failure.
			return SendMessageInvoker(handle.Handle, message.Message, 
				message.WParamPtr, message.LParamPtr);
		}

		/// <summary>
		/// Invia un messaggio a una finestra.
		/// </summary>
		/// <param name="handle">Finestra richiesto.</param>
		/// <param name="message">Messaggio.</param>
		/// <returns>Il valore di ritorno specifica il risultato della 
		/// chiamata ed è dipendente dal messaggio inviato.</returns>
		public static Int32 SendMessage(IWin32Window handle, 
			WindowMessage message)
		{
			// Blocks until the target window procedure returns; calling this on a hung window
			// hangs the caller, unlike SendMessageTimeout.
			return SendMessage(new WindowHandle(handle), message);
		}

		/// <summary>
		/// Attiva la finestra specificata e  la porta in primo piano.
		/// Lo standard dettato da Windows è la seguente:
		/// La finestra nel foregroud è quella che riceve interrogazioni
		/// da tastiera e da mouse (click), una sola finestra alla volta
		/// può essere in foregorund. La finestra in foreground è in cima
		/// alle Z-Order. Il processo che possiede la finestra in foreground
		/// è il processo in foreground.
		/// Attenzione: Windows non permette a un processo non in foreground
		/// di portare in foreground una finestra di sua competenza.
		/// Esegue l'applicazione come amministratore al fine di risolvere
		/// l'errore che ritorna questa funzione se si vuole utilizzarla
		/// da Vista in poi.
		/// Windows permette di creare "finestre" application defined che possono
		/// ancora ricevere le interrogazioni da tastiera e da mouse 
		/// anche se non appartengono al processo în foreground.
		/// Le finestre di tipo application defined hanno un angolo blu 
		/// nell'icona (LED?) e sono denoinate "non indirizzabili" perché non
		/// accettano comandi inviati in coda con SendMessage o PostMessage.
		/// E' possibile dargli comandi attraveso comandi in pipe nominata?
		/// http://msdn.microsoft.com/en-us/library/aa365144.aspx
		/// </summary>
		/// <param name="handle">Handle finestra.</param>
		/// <returns>True se la finestra è stata attivata.</returns>
		public static bool SetForegroundWindow(WindowHandle handle)
		{
			// The false result is returned rather than thrown because refusal by the foreground
			// lock is a normal outcome, not an error the import reports.
			return SetForegroundWindowInvoker(handle.Handle);
		}

		/// <summary>
		/// Attiva la finestra specificata e  la porta in primo piano.
		/// Lo standard dettato da Windows è la seguente:
		/// La finestra nel foregroud è quella che riceve interrogazioni
		/// da tastiera e da mouse (click), una sola finestra alla volta
		/// può essere in foregorund. La finestra in foreground è in cima
		/// alle Z-Order. Il processo che possiede la finestra in foreground
		/// è il processo in foreground.
		/// Attenzione: Windows non permette a un processo non in foreground
		/// di portare in foreground una finestra di sua competenza.
		/// Esegue l'applicazione come amministratore al fine di risolvere
		/// l'errore che ritorna questa funzione se si vuole utilizzarla
		/// da Vista in poi.
		/// Windows permette di creare "finestre" application defined che possono
		/// ancora ricevere le interrogazioni da tastiera e da mouse 
		/// anche se non appartengono al processo în foreground.
		/// Le finestre di tipo application defined hanno un angolo blu 
		/// nell'icona (LED?) e sono denoinate "non indirizzabili" perché non
		/// accettano comandi inviati in coda con SendMessage o PostMessage.
		/// E' possibile dargli comandi attraveso comandi in pipe nominata?
		/// http://msdn.microsoft.com/en-us/library/aa365144.aspx
		/// </summary>
		/// <param name="handle">Finestra richiesta.</param>
		public static bool SetForegroundWindow(IWin32Window handle)
		{
			// Delegates to the WindowHandle overload; the same foreground restrictions apply.
			return SetForegroundWindow(new WindowHandle(handle));
		}

		/// <summary>
		/// Restituisce l'id del thread della finestra specificata.
		/// </summary>
		/// <param name="handle">Handle della finestra richiesta.</param>
		/// <param name="process">Il risultato ritornato dalla API Win32.</param>
		/// <returns>Il thread della finestra specificata.</returns>
		public static UInt32 GetWindowThreadProcessId(WindowHandle handle, out UInt32 process)
		{
			// The return is the thread id and the out value is the process id; a zero thread id
			// means the handle was not a valid window.
			return GetWindowThreadProcessIdInvoker(handle.Handle, out process);
		}

		/// <summary>
		/// Restituisce l'id del thread della finestra specificata.
		/// </summary>
		/// <param name="handle">Finestra richiesta.</param>
		/// <param name="process">Il risultato ritornato dalla API Win32.</param>
		/// <returns>Il thread della finestra specificata.</returns>
		public static UInt32 GetWindowThreadProcessId(IWin32Window handle, out UInt32 process)
		{
			// Same contract as the WindowHandle overload.
			return GetWindowThreadProcessId(new WindowHandle(handle), out process);
		}

		/// <summary>
		/// Imposta lo stato di una finestra.
		/// </summary>
		/// <param name="handle">Handle della finestra richiesta.</param>
		/// <param name="flags">Istruzioni di cambiamento dello stato.</param>
		public static bool ShowWindow(WindowHandle handle, ShowWindowFlags flags)
		{
			// The return value is whether the window was previously visible, not whether the call
			// succeeded.
			return ShowWindowInvoker(handle.Handle, flags);
		}

		/// <summary>
		/// Imposta lo stato di una finestra.
		/// </summary>
		/// <param name="handle">Finestra richiesta.</param>
		/// <param name="flags">Istruzioni di cambiamento dello stato.</param>
		public static bool ShowWindow(IWin32Window handle, ShowWindowFlags flags)
		{
			// Same contract as the WindowHandle overload.
			return ShowWindow(new WindowHandle(handle), flags);
		}

		/// <summary>
		/// Mostra una finestra, corrispondente a usare SW_SHOW.
		/// </summary>
		/// <param name="handle">Handle della finestra richiesta.</param>
		public static bool ShowWindow(WindowHandle handle)
		{
			// Uses SW_SHOW, which activates the window in its current size and position.
			return ShowWindow(handle, ShowWindowFlags.SW_SHOW);
		}

		/// <summary>
		/// Mostra una finestra, corrispondente a usare SW_SHOW.
		/// </summary>
		/// <param name="handle">Finestra richiesta.</param>
		public static bool ShowWindow(IWin32Window handle)
		{
			// Same contract as the WindowHandle overload.
			return ShowWindow(new WindowHandle(handle));
		}

		/// <summary>
		/// Distrugge un icona e libera la memoria associata.
		/// </summary>
		/// <param name="handle">Handle del controllo da distruggere.</param>
		/// <exception cref="Win32Exception"> 
		/// Se la funzione nativa ritorna un errore.</exception>
		public static void DestroyIcon(WindowHandle handle)
		{
			// The handle passed must be an icon handle despite the WindowHandle type; destroying
			// it twice or destroying a shared icon fails and throws.
			if (!DestroyIconInvoker(handle.Handle))
			{
				//errore
				throw new Win32Exception(Marshal.GetLastWin32Error());
			}
		}

		/// <summary> 
		/// Cambia la dimensione e la posizione di una finestra.
		/// </summary>
		/// <param name="handle">Handle della finestra richiesta.</param>
		/// <param name="x">Nuova posizione del lato sx della finestra.</param>
		/// <param name="y">Nuova posizione del lato superiore della finestra.</param>
		/// <param name="width">Nuova larghezza della finestra.</param> 
		/// <param name="height">Nuova altezza della finestra.</param> 
		/// <param name="repaint">Valore che indica se la finestra debba
		/// essere ridisegnata.</param>
		/// <exception cref="Win32Exception"> 
		/// Se la funzione nativa ritorna un errore.</exception>
		public static void MoveWindow(WindowHandle handle, int x, int y, 
			int width, int height, bool repaint)
		{
			// Coordinates are screen-relative for top-level windows and client-relative for child
			// windows; a false return throws with the last Win32 error.
			if (!MoveWindowInvoker(handle.Handle, x, y, width, height, repaint))
			{
				//errore
				throw new Win32Exception(Marshal.GetLastWin32Error());
			}
		}

		/// <summary>
		/// Cambia la dimensione e la posizione di una finestra.
		/// </summary>
		/// <param name="handle">Handle della finestra richiesta.</param>
		/// <param name="x">Nuova posizione del lato sx della finestra.</param>
		/// <param name="y">Nuova posizione del lato superiore della finestra.</param>
		/// <param name="width">Nuova larghezza della finestra.</param> 
		/// <param name="height">Nuova altezza della finestra.</param> 
		/// <param name="repaint">Valore che indica se la finestra debba
		/// essere ridisegnata.</param>
		/// <exception cref="Win32Exception"> 
		/// Se la funzione nativa ritorna un errore.</exception>
		public static void MoveWindow(IWin32Window handle, int x, int y,
			int width, int height, bool repaint)
		{
			// Same contract as the WindowHandle overload.
			MoveWindow(new WindowHandle(handle), x, y, width, height, repaint);
		}

		/// <summary>
		/// Modifica la posizione, la grandezza e l'ordine Z di una finestra.
		/// </summary>
		/// <param name="handle">Handle della finestra da modificare.</param>
		/// <param name="reference">Handle di riferimento.</param>
		/// <param name="x">Coordinata X del bordo sinistro, o della dimensione in X in caso di SWP_NOMOVE.</param>
		/// <param name="y">Coordinata Y del bordo superiore, o della dimensione in Y in caso di SWP_NOMOVE.</param>
		/// <param name="width">Nuova larghezza.</param>
		/// <param name="height">Nuova altezza.</param>
		/// <param name="flags">Opzioni di movimento.</param>
		/// <exception cref="Win32Exception"> 
		/// Se la funzione nativa ritorna un errore. L'errore 5 indica che non
		/// si hanno i permessi per cambiare le proprietà allegate alla finestra.
		/// Provare ad eseguire come amministratore.</exception>
		public static void SetWindowPos(WindowHandle handle, WindowHandle reference, int x, int y,
			int width, int height, SetWindowPosFlags flags)
		{
			// The reference handle sets the Z-order position and is ignored when the flags include
			// SWP_NOZORDER.
			if (!SetWindowPosInvoker(handle.Handle, reference.Handle, x, y, width, height, flags))
			{
				//errore
				throw new Win32Exception(Marshal.GetLastWin32Error());
			}
		}

		/// <summary>
		/// Modifica la posizione, la grandezza e l'ordine Z di una finestra.
		/// </summary>
		/// <param name="handle">Handle della finestra da modificare.</param>
		/// <param name="reference">Handle di riferimento.</param>
		/// <param name="x">Coordinata X del bordo sinistro, o della dimensione in X in caso di SWP_NOMOVE.</param>
		/// <param name="y">Coordinata Y del bordo superiore, o della dimensione in Y in caso di SWP_NOMOVE.</param>
		/// <param name="width">Nuova larghezza.</param>
		/// <param name="height">Nuova altezza.</param>
		/// <param name="flags">Opzioni di movimento.</param>
		/// <exception cref="Win32Exception"> 
		/// Se la funzione nativa ritorna un errore. L'errore 5 indica che non
		/// si hanno i permessi per cambiare le proprietà allegate alla finestra.
		/// Provare ad eseguire come amministratore.</exception>
		public static void SetWindowPos(IWin32Window handle,
			WindowHandle reference, int x, int y,
			int width, int height, SetWindowPosFlags flags)
		{
			// Only the moved window is wrapped; the reference must already be a WindowHandle.
			SetWindowPos(new WindowHandle(handle), reference, x, y, width, height, flags);
		}
				
		#endregion  [PUBLIC METHODS]		
	}
}
