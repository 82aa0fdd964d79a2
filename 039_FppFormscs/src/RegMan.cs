/*
 * Opens a per-user registry subkey under a fixed application path. It reads and writes named
 * values there, showing a message box on errors instead of throwing.
 */
using System;
using System.Windows.Forms;

namespace FppForms_cs
{
	public class RegMan : IDisposable
		{
			protected Microsoft.Win32.RegistryKey subKey;
			/// <summary>
			/// Every key is placed under HKEY_CURRENT_USER, so the settings are kept separately for
			/// each Windows user.
			/// </summary>
			protected Microsoft.Win32.RegistryKey baseRegistryKey =
				Microsoft.Win32.Registry.CurrentUser;
			public RegMan(string sSubKey)
			{

				// CreateSubKey opens the key if it already exists and creates it if not, so the
				// first run needs no setup.
				Microsoft.Win32.RegistryKey rk =
					baseRegistryKey.CreateSubKey("Software\\Dorralor s.r.l.\\VisualFP\\FppForms");
				subKey = rk.CreateSubKey(sSubKey);
			}
			public void Dispose()
			{
				subKey.Close();
			}
			/// <summary>
			/// Returns null when the key is missing or the read fails. The message box appears only
			/// when bMustExist is true.
			/// </summary>
			public string Read(string sKeyName, bool bMustExist)
			{

				string strValue = null;

				if (subKey != null)
				{
					try
					{
						// GetValue returns null for a missing name, so ToString throws. The catch
						// block handles that case along with real errors.
						strValue = subKey.GetValue(sKeyName).ToString();
					}
					catch (Exception exp)
					{
						if (bMustExist) MessageBox.Show("Error reading registry key: " + sKeyName + "\n" + exp.Message);
					}
				}
				return strValue;
			}
			/// <summary>
			/// Returns true only if SetValue completed. Any failure shows a message box and returns
			/// false.
			/// </summary>
			public bool Write(string sKeyName, object Value)
			{

				bool bSuccess = false;
				try
				{
					subKey.SetValue(sKeyName, Value);
					bSuccess = true;
				}
				catch (Exception exp)

				{

					MessageBox.Show("Error writing registry key: " + sKeyName + "\n" + exp.Message);
				}
				return bSuccess;
			}
		}
}
