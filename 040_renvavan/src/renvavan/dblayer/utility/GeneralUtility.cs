/*
 * Mixed helpers for the data layer and the UI. They read and write key/value rows in the
 * CONFIGURATION table and save or load DBConfiguration lists as XML through DBConfSerializable.
 * They also turn dates and numbers into SQL literal text, show localized message boxes, and delete
 * directory trees. Configuration values and literals are built by string concatenation, with
 * single quotes doubled by escapeSql, and all database access goes through CreateDataTable with
 * the "configuration" connection id. Most methods catch exceptions themselves and return a neutral
 * value ("", null, "Null", false) instead of throwing.
 */
namespace renvavan.dblayer.utility
{
    using renvavan.dblayer.config;
    using renvavan.teltador.@global;
    using renvavan.teltador.@global.settings;
	using System;
	using System.Collections.Generic;
	using System.Data;
	using System.Globalization;
	using System.IO;
	using System.Reflection;
	using System.Text;
	using System.Windows.Forms;
	using System.Xml.Serialization;
	public class GeneralUtility
	{
		/// <summary>
		/// Cast to Environment.SpecialFolder in getNetworkFolder to set the dialog's root folder.
		/// </summary>
		private const int NetworkFolderId = 18;
		/// <summary>
		/// Creato is fixed at 1 and each later member is one higher, so ImportatoMaster is 9.
		/// </summary>
		public enum StatoAvanzamentoB2B
		{
			Creato = 1,
			InEsportazione,
			Esportato,
			InAccettazione,
			Accettato,
			Rifiutato,
			RicevutoMaster,
			AccettatoMaster,
			ImportatoMaster
		}
		/// <summary>
		/// Doubles single quotes so a value fits inside a '...' SQL literal: l'acqua becomes
		/// l''acqua. Null stays null.
		/// </summary>
		private static string escapeSql(string value)
		{
			return value == null ? null : value.Replace("'", "''");
		}
		/// <summary>
		/// Updates the row when the code already exists and inserts one otherwise. If FillTable
		/// returns null, nothing is written.
		/// </summary>
		public static void saveConfiguration(string cod, string val)
		{
			string query = "SELECT * FROM CONFIGURATION WHERE COD='" + escapeSql(cod) + "'";
			DataTable dataTable = CreateDataTable.FillTable(query, "configuration");
			if (dataTable != null)
			{
				if (dataTable.Rows.Count > 0)
				{
					// Backslashes are stored as '#'; getConfiguration reverses this, so a path
					// such as C:\dati is stored as C:#dati. A literal '#' in the value comes back
					// as a backslash.
					val = val.Replace("\\", "#");
					string query2 = string.Concat(new string[]
					{
						"update configuration set value='",
						escapeSql(val),
						"' where cod='",
						escapeSql(cod),
						"'"
					});
					CreateDataTable.runSQLCommand(query2, "configuration");
				}
				else
				{
					val = val.Replace("\\", "#");
					string query2 = string.Concat(new string[]
					{
						"insert into configuration(value,cod) values('",
						escapeSql(val),
						"','",
						escapeSql(cod),
						"')"
					});
					CreateDataTable.runSQLCommand(query2, "configuration");
				}
			}
		}
		/// <summary>
		/// Returns "" for a missing code or when FillTable returns null, so callers cannot tell a
		/// missing code from an empty value.
		/// </summary>
		public static string getConfiguration(string cod)
		{
			string query = "SELECT * FROM CONFIGURATION  WHERE COD='" + escapeSql(cod) + "'";
			DataTable dataTable = CreateDataTable.FillTable(query, "configuration");
			if (dataTable != null)
			{
				if (dataTable.Rows.Count > 0)
				{
					return dataTable.Rows[0]["value"].ToString().Replace("#", "\\");
				}
			}
			return "";
		}
        /// <summary>
        /// Overwrites the file as UTF-8 XML. Any error is swallowed after closing the writer, so
        /// the caller gets no sign of failure.
        /// </summary>
        public static void serializeList(List<DBConfiguration> obToSerialize, string file)
		{
			StreamWriter streamWriter = null;
			try
			{
				DBConfSerializable dBConfSerializable = new DBConfSerializable();
				dBConfSerializable.configs = obToSerialize;
				streamWriter = new StreamWriter(file, false, Encoding.UTF8);
				XmlSerializer xmlSerializer = new XmlSerializer(typeof(DBConfSerializable));
				xmlSerializer.Serialize(streamWriter, dBConfSerializable);
				streamWriter.Close();
			}
			catch (Exception)
			{
				if (streamWriter != null)
				{
					streamWriter.Close();
				}
			}
		}
        /// <summary>
        /// Returns null if the file is missing or not valid XML. It closes the reader, switches the
        /// console foreground to red and prints the file name; the color is left red afterwards.
        /// </summary>
        public static List<DBConfiguration> deserializeList(string file)
		{
			StreamReader streamReader = null;
			try
			{
				XmlSerializer xmlSerializer = new XmlSerializer(typeof(DBConfSerializable));
				streamReader = new StreamReader(file);
				DBConfSerializable dBConfSerializable = (DBConfSerializable)xmlSerializer.Deserialize(streamReader);
				streamReader.Close();
				return dBConfSerializable.configs;
			}
			catch (Exception)
			{
				if (streamReader != null)
				{
					streamReader.Close();
				}
				Console.ForegroundColor = ConsoleColor.Red;
				Console.WriteLine("si è verificato un problema deserializzando il file: " + file);
			}
			return null;
		}
		/// <summary>
		/// Shorthand for a date plus time, with the seconds fixed (InsertHourPart and StaticTime
		/// both true).
		/// </summary>
		public static string getDataForMYSQL(object DateValue)
		{
			return GeneralUtility.getDataForMYSQL(DateValue, true);
		}
		/// <summary>
		/// Normalizes a user-typed number to dot-decimal text using the current UI culture. With a
		/// culture whose group separator is "." and decimal separator is ",", "1.234,50" becomes
		/// "1234,50" and then "1234.50". A null or blank input gives "0".
		/// </summary>
		public static string GetNumberForMySQL(string Number)
		{
			string text;
			if (Number == null)
			{
				Number = "0";
			}
			text = Number.Trim();
			text = text.Replace(CultureInfo.CurrentUICulture.NumberFormat.CurrencyGroupSeparator, "");
			text = text.Replace(CultureInfo.CurrentUICulture.NumberFormat.CurrencyDecimalSeparator, ".");
			// Any comma left after the culture replacements is also treated as a decimal point.
			text = text.Replace(",", ".");
			if (text == "")
			{
				text = "0";
			}
			return text;
		}
		/// <summary>
		/// Returns a SQL cast('...' as datetime) expression, or the bare word Null for an empty
		/// value, DateTime.MinValue or anything that fails to convert or parse. The value goes
		/// through Convert.ToDateTime and DateTime.Parse of its own text, so strings must be
		/// parseable in the current culture.
		/// </summary>
		public static string getDataForMYSQL(object DateValue, bool InsertHourPart, bool StaticTime)
		{
			string result;
			try
			{
				string text = "";
				if (Convert.ToString("" + DateValue).Equals(""))
				{
					result = "Null";
				}
				else
				{
					if (Convert.ToDateTime(DateValue).Equals(DateTime.MinValue))
					{
						result = "Null";
					}
					else
					{
						if (InsertHourPart)
						{
							// With StaticTime, the seconds are always written as "04", whatever
							// the value holds; hour 9 and minute 7 give "09:07:04".
							if (StaticTime)
							{
								text = string.Concat(new object[]
								{
									"cast('",
									DateTime.Parse(DateValue.ToString()).Year,
									"-",
									string.Format("{0:00}", DateTime.Parse(DateValue.ToString()).Month),
									"-",
									string.Format("{0:00}", DateTime.Parse(DateValue.ToString()).Day),
									" ",
									string.Format("{0:00}", DateTime.Parse(DateValue.ToString()).Hour),
									":",
									string.Format("{0:00}", DateTime.Parse(DateValue.ToString()).Minute),
									":",
									string.Format("{0:00}", 4),
									"' as datetime)"
								});
							}
							else
							{
								text = string.Concat(new object[]
								{
									"cast('",
									DateTime.Parse(DateValue.ToString()).Year,
									"-",
									string.Format("{0:00}", DateTime.Parse(DateValue.ToString()).Month),
									"-",
									string.Format("{0:00}", DateTime.Parse(DateValue.ToString()).Day),
									" ",
									string.Format("{0:00}", DateTime.Parse(DateValue.ToString()).Hour),
									":",
									string.Format("{0:00}", DateTime.Parse(DateValue.ToString()).Minute),
									":",
									string.Format("{0:00}", DateTime.Parse(DateValue.ToString()).Second),
									"' as datetime)"
								});
							}
						}
						else
						{
							text = string.Concat(new object[]
							{
								"cast('",
								DateTime.Parse(DateValue.ToString()).Year,
								"-",
								string.Format("{0:00}", DateTime.Parse(DateValue.ToString()).Month),
								"-",
								string.Format("{0:00}", DateTime.Parse(DateValue.ToString()).Day),
								"' as datetime)"
							});
						}
						result = text;
					}
				}
			}
			catch (Exception)
			{
				result = "Null";
			}
			return result;

		}
		/// <summary>
		/// Keeps StaticTime on, so the seconds are fixed whenever InsertHourPart is true.
		/// </summary>
		public static string getDataForMYSQL(object DateValue, bool InsertHourPart)
		{
			return GeneralUtility.getDataForMYSQL(DateValue, InsertHourPart, true);
		}
		/// <summary>
		/// Same Null rules as getDataForMYSQL, but casts to date and keeps only year-month-day.
		/// </summary>
		public static string getDataForMYSQLWithoutTime(object DateValue)
		{
			string result;
			try
			{
				if (Convert.ToString("" + DateValue).Equals(""))
				{
					result = "Null";
				}
				else
				{
					if (Convert.ToDateTime(DateValue).Equals(DateTime.MinValue))
					{
						result = "Null";
					}
					else
					{
						result = string.Concat(new object[]
						{
							"cast('",
							DateTime.Parse(DateValue.ToString()).Year,
							"-",
							string.Format("{0:00}", DateTime.Parse(DateValue.ToString()).Month),
							"-",
							string.Format("{0:00}", DateTime.Parse(DateValue.ToString()).Day),
							"' as date)"
						});
					}
				}
			}
			catch (Exception)
			{
				result = "Null";
			}
			return result;
		}
		/// <summary>
		/// For the it-IT language the raw Testo is shown with a fixed title. For any other language
		/// the text is looked up by KeyIdentifier, with Testo passed as the fallback, and ##1##,
		/// ##2## … are replaced by the arguments in order. KeyIdentifier and ReplaceArguments must
		/// not be null on that path, since they are trimmed.
		/// </summary>
		public static DialogResult RequestQuestion(string Testo, string KeyIdentifier, string ReplaceArguments, MessageBoxButtons Buttons)
		{
			if (!RegistryApplicationSettings.CurrentLanguage.ToString().ToUpper().Equals("it-IT".ToUpper()))
			{
				KeyIdentifier = KeyIdentifier.Trim();
				ReplaceArguments = ReplaceArguments.Trim();
				string text = "";
				if (!KeyIdentifier.Equals(""))
				{
					text = Language.getTradById(KeyIdentifier, Testo);
					if (!ReplaceArguments.Equals(""))
					{
						// Splits on each '#' and '|' character, not on the "#|#" sequence, with
						// empty pieces dropped; "a#|#b" gives ["a","b"], but an argument
						// containing '#' or '|' is also cut apart.
						string[] array = ReplaceArguments.Split("#|#".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
						if (array.Length > 0)
						{
							int num = 1;
						    foreach (string argument in array)
						    {
						        text = text.Replace("##" + num + "##", argument);
						        num++;
						    }
						}
					}
				}
				else
				{
					text = Testo;
				}

				return MessageBox.Show(text, Language.getTradById("MSG_604", ""), Buttons, MessageBoxIcon.Question);
			}
			else
			{
				return MessageBox.Show(Testo, "ATTENZIONE!!!", Buttons, MessageBoxIcon.Question);
			}
		}
		/// <summary>
		/// Same language and placeholder handling as RequestQuestion, shown as an OK-only error box
		/// with the Hand icon.
		/// </summary>
		public static void VisErr(string Testo, string KeyIdentifier, string ReplaceArguments)
		{
			if (!RegistryApplicationSettings.CurrentLanguage.ToString().ToUpper().Equals("it-IT".ToUpper()))
			{
				KeyIdentifier = KeyIdentifier.Trim();
				ReplaceArguments = ReplaceArguments.Trim();
				string text = "";
				if (!KeyIdentifier.Equals(""))
				{
					text = Language.getTradById(KeyIdentifier, Testo);
					if (!ReplaceArguments.Equals(""))
					{
						string[] array = ReplaceArguments.Split("#|#".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
						if (array.Length > 0)
						{
							int num = 1;
							foreach (string argument in array)
							{
								text = text.Replace("##" + num + "##", argument);
								num++;
							}
						}
					}
				}
				else
				{
					text = Testo;
				}
				MessageBox.Show(text, Language.getTradById("MSG_604", ""), MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			else
			{
				MessageBox.Show(Testo, "ATTENZIONE!!!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}
		/// <summary>
		/// Uses reflection to write the NetworkFolderId constant into the dialog's non-public
		/// rootFolder field before showing it. If the field is not found, GetField returns null and
		/// SetValue throws. Returns "" when the user does not confirm.
		/// </summary>
		public static string getNetworkFolder(FolderBrowserDialog dialog)
		{
			Type type = dialog.GetType();
			FieldInfo field = type.GetField("rootFolder", BindingFlags.Instance | BindingFlags.NonPublic);
			field.SetValue(dialog, (Environment.SpecialFolder)NetworkFolderId);
			if (dialog.ShowDialog().Equals(DialogResult.OK))
			{
				return dialog.SelectedPath;
			}
			return "";
		}
		/// <summary>
		/// Deletes the files directly in dir, clearing attributes first so read-only files can be
		/// removed. For each subdirectory it deletes the files in dir again. When recursive is
		/// true, it also deletes that subdirectory's own files and recurses into every subdirectory
		/// of dir. dir itself is never removed. Returns false if dir is missing or any step throws;
		/// either way, processDirectory then prunes empty subfolders.
		/// </summary>
		public static bool RecursiveDelete(string dir, bool recursive)
		{
			bool result = false;
			try
			{
				if (!Directory.Exists(dir))
				{
					result = false;
				}
				else
				{
				    string[] array = Directory.GetFiles(dir);
                    for (int i = 0; i < array.Length; i++)
                    {
                        string text = array[i];
                        File.SetAttributes(text, FileAttributes.Normal);
                        File.Delete(text);
                    }
				    string[] directories = Directory.GetDirectories(dir);
				    for (int j = 0; j < directories.Length; j++)
				    {
				        string path = directories[j];
				        string[] files = Directory.GetFiles(path);
				        array = Directory.GetFiles(dir);
				        for (int i = 0; i < array.Length; i++)
				        {
				            string text = array[i];
				            File.SetAttributes(text, FileAttributes.Normal);
				            File.Delete(text);
				        }
				        if (recursive)
				        {
				            array = files;
				            for (int i = 0; i < array.Length; i++)
				            {
				                string text = array[i];
				                File.SetAttributes(text, FileAttributes.Normal);
				                File.Delete(text);
				            }
				            array = directories;
				            for (int i = 0; i < array.Length; i++)
				            {
				                string subDirectory = array[i];
				                GeneralUtility.RecursiveDelete(subDirectory, recursive);
				            }
				        }
				    }
				    result = true;
				}
			}
			catch (Exception)
			{
				result = false;
			}
			if (Directory.Exists(dir))
			{
				GeneralUtility.processDirectory(dir);
			}
			return result;
		}
		/// <summary>
		/// Depth-first: children are processed first, so a folder emptied by pruning its own
		/// children can be removed in the same pass. Folders that still hold files are kept, and
		/// delete errors are ignored.
		/// </summary>
		private static void processDirectory(string startLocation)
		{
		    string[] directories = Directory.GetDirectories(startLocation);
		    for (int i = 0; i < directories.Length; i++)
		    {
		        string text = directories[i];
		        GeneralUtility.processDirectory(text);
		        if (Directory.GetFiles(text).Length == 0 && Directory.GetDirectories(text).Length == 0)
		        {
		            try
		            {
		                Directory.Delete(text, false);
		            }
		            catch (Exception)
		            {
		            }
		        }
		    }
		}
		/// <summary>
		/// Removes files matching filter throughout the tree, then tries to delete each subfolder
		/// and finally path itself once no matching files remain. Directory.Delete without
		/// recursion fails on folders still holding other content; those errors are swallowed, so
		/// such folders stay. A missing path makes the first GetFiles call throw to the caller.
		/// </summary>
		public static void DeleteFolderAndFile(string path, string filter)
		{
			string[] array = Directory.GetFiles(path, filter);
		    foreach (string text in array)
		    {
		        try
		        {
		            File.Delete(text);
		        }
		        catch (Exception)
		        {
		        }
		    }
			array = Directory.GetDirectories(path);
		    foreach (string subDirectory in array)
		    {
		        DeleteFolderAndFile(subDirectory, filter);
		        if (Directory.Exists(subDirectory))
		        {
		            if (Directory.GetFiles(subDirectory, filter).Length == 0)
		            {
		                try
		                {
		                    Directory.Delete(subDirectory);
		                }
		                catch (Exception)
		                {
		                }
		            }
		        }
		    }
		    if (Directory.Exists(path))
		    {
		        if (Directory.GetFiles(path, filter).Length == 0)
		        {
		            try
		            {
		                Directory.Delete(path);
		            }
		            catch (Exception)
		            {
		            }
		        }
		    }
		}
	}
}
