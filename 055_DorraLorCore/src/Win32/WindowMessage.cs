using System;

namespace DorraLor.Core.Win32
{
	/// <summary>
	/// Holds a message ID with its wParam and lParam in pointer-sized form for the user32 wrappers.
	/// </summary>
	public class WindowMessage
	{
		/// <summary>
		/// Base for application-defined message IDs.
		/// </summary>
		public const int WM_USER = 1024;

		/// <summary>
		/// An application sends the WM_SETTINGCHANGE message to all top-level windows
		/// after making a change to the system-wide settings.
		/// </summary>
		public const uint WM_SETTINGCHANGE = 0x1A;
		public const uint BCM_FIRST = 0x1600;
		/// <summary>
		/// 0x1600 + 0x0C gives 0x160C.
		/// </summary>
		public const uint BCM_SETSHIELD = BCM_FIRST + 0x000C;
		public const uint EM_FORMATRANGE = 0x00000439;

		#region Prefedined messages

		/// <summary>
		/// Gets an instance of <see cref="WindowMessage"/> that wraps
		/// <b>WM_SETTINGCHANGE</b> message.
		/// </summary>
		public static WindowMessage WMI_WM_SETTINGCHANGE
		{
			// Each call returns a new instance, so changing its parameters never affects another
			// caller.
			get { return new WindowMessage(WM_SETTINGCHANGE); }
		}

		/// <summary>
		/// Gets an instance of <see cref="WindowMessage"/> that wraps
		/// <b>BCM_SETSHIELD</b> message.
		/// </summary>
		public static WindowMessage WMI_BCM_SETSHIELD
		{
			// An lParam of 1 asks the button to show the shield icon and 0 to hide it.
			get { return new WindowMessage(BCM_SETSHIELD, 0, 1); }
		}

		#endregion

		private readonly uint _message;
		private UIntPtr _wParam = UIntPtr.Zero;
		private IntPtr _lParam = IntPtr.Zero;

		/// <summary>
		/// Gets the message passed to <i>SendMessageXX</i> native functions.
		/// </summary>
		public uint Message
		{
			get { return _message; }
		}

		/// <summary>
		/// Gets or sets the value wrapped in wParam parameter.
		/// </summary>
		public uint WParam
		{
			// Only the low 32 bits fit in a uint, so a larger pointer value would throw here.
			get { return _wParam.ToUInt32(); }
			set { _wParam = new UIntPtr(value); }
		}

		/// <summary>
		/// Gets or sets the value wrapped in lParam parameter.
		/// </summary>
		public int LParam
		{
			// ToInt32 throws on a 64-bit process when the value does not fit in 32 bits.
			get { return _lParam.ToInt32(); }
			set { _lParam = new IntPtr(value); }
		}

		/// <summary>
		/// Gets or sets the value as pointer to wParam parameter.
		/// </summary>
		public UIntPtr WParamPtr
		{
			get { return _wParam; }
			set { _wParam = value; }
		}

		/// <summary>
		/// Gets or sets the value as pointer to lParam parameter.
		/// </summary>
		public IntPtr LParamPtr
		{
			get { return _lParam; }
			set { _lParam = value; }
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="WindowMessage"/> class.
		/// </summary>
		/// <param name="message">The message to be sent.</param>
		public WindowMessage(uint message)
			: this(message, new UIntPtr(0), new IntPtr(0))
		{ }

		/// <summary>
		/// Initializes a new instance of the <see cref="WindowMessage"/> class.
		/// </summary>
		/// <param name="message">The message to be sent.</param>
		/// <param name="wParam">Additional message-specific information.</param>
		/// <param name="lParam">Additional message-specific information.</param>
		public WindowMessage(uint message, uint wParam, int lParam)
			: this(message, new UIntPtr(wParam), new IntPtr(lParam))
		{ }

		/// <summary>
		/// Initializes a new instance of the <see cref="WindowMessage"/> class.
		/// </summary>
		/// <param name="message">The message to be sent.</param>
		/// <param name="wParam">Additional message-specific information.</param>
		/// <param name="lParam">Additional message-specific information.</param>
		public WindowMessage(uint message, UIntPtr wParam, IntPtr lParam)
		{
			_message = message;
			_wParam = wParam;
			_lParam = lParam;
		}
	}
}
