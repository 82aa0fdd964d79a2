/*
 * Builds SQL INSERT text by string concatenation. Each add* helper takes the text built so far,
 * appends one formatted value followed by ',' or, when end is true, by ')', and returns the new
 * string, so callers chain them column by column. addInsertObject picks a formatter by the value's
 * runtime type, and the string and date formatters vary their quoting by TypeOfDB. insert walks a
 * DataRow's columns in ordinal order and pairs a backtick-quoted column list with a Values list
 * formatted for MySql, optionally skipping excluded columns.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using renvavan.dblayer.config;

namespace renvavan.dblayer.utility
{
	public class MakeInsertInto
	{
		/// <summary>
		/// Formats one value for a SET clause. The helper always appends a trailing ',', and end
		/// strips that last character; for example, 5 becomes "5," and then "5".
		/// </summary>
		public static string getUpdateObject(object val, bool end, TypeOfDB typeDB)
		{
			string text = "";
			text = MakeInsertInto.addInsertObject(text, val, false, typeDB);
			string result;
			if (!end)
			{
				result = text;
			}
			else
			{
				result = text.Substring(0, text.Length - 1);
			}
			return result;
		}
		/// <summary>
		/// Formats the value as a string cut to at most length characters, whatever its type; val
		/// must not be null because ToString is called on it.
		/// </summary>
		public static string getUpdateObject(object val, bool end, TypeOfDB typeDB, int length)
		{
			string text = "";
			text = MakeInsertInto.addInsertString(text, val.ToString(), false, typeDB, length);
			string result;
			if (!end)
			{
				result = text;
			}
			else
			{
				result = text.Substring(0, text.Length - 1);
			}
			return result;
		}
		/// <summary>
		/// null and DBNull become null. Strings, Guid and char are quoted, DateTime goes to
		/// addDateTime, and byte[] becomes a hex literal. Anything else is written through ToString
		/// with commas turned into dots.
		/// </summary>
		public static string addInsertObject(string ins, object val, bool end, TypeOfDB typeDB)
		{
			string result;
			if (val == null || val.Equals(DBNull.Value))
			{
				result = MakeInsertInto.addDBNull(ins, end, typeDB);
			}
			else
			{
				if (val.GetType().Equals(typeof(string)))
				{
					result = MakeInsertInto.addInsertString(ins, val.ToString(), end, typeDB);
				}
				else
				{
					if (val.GetType().Equals(typeof(DateTime)))
					{
						result = MakeInsertInto.addDateTime(ins, (DateTime)val, typeDB, end);
					}
					else if (val is Guid || val is char)
					{
						result = MakeInsertInto.addInsertString(ins, val.ToString(), end, typeDB);
					}
					else if (val is byte[])
					{
						// BitConverter gives "0A-FF" for {0x0A,0xFF}, and removing the dashes
						// gives 0x0AFF.
						result = MakeInsertInto.addInsertNumb(ins, "0x" + BitConverter.ToString((byte[])val).Replace("-", ""), end);
					}
					else
					{
						result = MakeInsertInto.addInsertNumb(ins, val.ToString(), end);
					}
				}
			}
			return result;
		}
		/// <summary>
		/// Truncates to length before escaping, so doubled quotes or backslashes can make the
		/// stored literal longer than length.
		/// </summary>
		public static string addInsertString(string ins, string val, bool end, TypeOfDB typeDB, int length)
		{
			if (val.Length > length)
			{
				val = val.Substring(0, length);
			}
			string result;
			// MySQL literals use double quotes with doubled double quotes and doubled backslashes:
			// C:\tmp becomes "C:\\tmp".
			if (typeDB.Equals(TypeOfDB.MySql))
			{
				val = val.Replace("'", "'");
				val = val.Replace("\"", "\"\"");
				val = val.Replace("\\", "\\\\");
				if (end)
				{
					result = ins + "\"" + val + "\")";
				}
				else
				{
					result = ins + "\"" + val + "\",";
				}
			}
			else
			{
				// SQL Server literals use single quotes with doubled single quotes.
				if (typeDB.Equals(TypeOfDB.MSSQL))
				{
					val = val.Replace("'", "''");
					if (end)
					{
						result = ins + "'" + val + "')";
					}
					else
					{
						result = ins + "'" + val + "',";
					}
				}
				else
				{
					if (typeDB.Equals(TypeOfDB.MSAccess))
					{
						val = val.Replace("'", "'");
						val = val.Replace("\"", "\"\"");
						if (end)
						{
							result = ins + "\"" + val + "\")";
						}
						else
						{
							result = ins + "\"" + val + "\",";
						}
					}
					else
					{
						val = val.Replace("\"", "\"\"");
						if (end)
						{
							result = ins + "\"" + val + "\")";
						}
						else
						{
							result = ins + "\"" + val + "\",";
						}
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Same quoting rules per TypeOfDB as the truncating overload, without a length limit; a
		/// null val throws.
		/// </summary>
		public static string addInsertString(string ins, string val, bool end, TypeOfDB typeDB)
		{
			string result;
			if (typeDB.Equals(TypeOfDB.MySql))
			{
				val = val.Replace("'", "'");
				val = val.Replace("\"", "\"\"");
				val = val.Replace("\\", "\\\\");
				
				if (end)
				{
					result = ins + "\"" + val + "\")";
				}
				else
				{
					result = ins + "\"" + val + "\",";
				}
			}
			else
			{
				if (typeDB.Equals(TypeOfDB.MSSQL))
				{
					val = val.Replace("'", "''");
					if (end)
					{
						result = ins + "'" + val + "')";
					}
					else
					{
						result = ins + "'" + val + "',";
					}
				}
				else
				{
					if (typeDB.Equals(TypeOfDB.MSAccess))
					{
						val = val.Replace("'", "'");
						val = val.Replace("\"", "\"\"");
						if (end)
						{
							result = ins + "\"" + val + "\")";
						}
						else
						{
							result = ins + "\"" + val + "\",";
						}
					}
					else
					{
						val = val.Replace("\"", "\"\"");
						if (end)
						{
							result = ins + "\"" + val + "\")";
						}
						else
						{
							result = ins + "\"" + val + "\",";
						}
					}
				}
			}
			return result;
		}
		/// <summary>
		/// typeDB is ignored; NULL is written the same way for every database.
		/// </summary>
		public static string addDBNull(string ins, bool end, TypeOfDB typeDB)
		{
			string result;
			if (end)
			{
				result = ins + "null)";
			}
			else
			{
				result = ins + "null,";
			}
			return result;
		}
		/// <summary>
		/// Database-neutral variant: doubles double quotes and wraps the value in double quotes.
		/// </summary>
		public static string addInsertString(string ins, string val, bool end)
		{
			string result;
			val = val.Replace("\"", "\"\"");
			if (end)
			{
				result = ins + "\"" + val + "\")";
			}
			else
			{
				result = ins + "\"" + val + "\",";
			}
			return result;
		}
		/// <summary>
		/// Writes val unquoted, turning commas into dots so a culture-formatted 3,5 becomes 3.5.
		/// val is also used for raw expressions such as hex literals and Default(col).
		/// </summary>
		public static string addInsertNumb(string ins, string val, bool end)
		{
			if (val.Contains(","))
			{
				val = val.Replace(",", ".");
			}
			string result;
			if (end)
			{
				result = ins + "" + val + ")";
			}
			else
			{
				result = ins + "" + val + ",";
			}
			return result;
		}
		/// <summary>
		/// Parts are not zero-padded, so month 3 and minute 7 are written as "3" and "7" inside
		/// single quotes.
		/// </summary>
		public static string addDateTime(string ins, DateTime val, bool end)
		{
			string text = string.Concat(new object[]
			{
				val.Year,
				"-",
				val.Month,
				"-",
				val.Day,
				" ",
				val.Hour,
				":",
				val.Minute,
				":",
				val.Second
			});
			string result;
			if (end)
			{
				result = ins + "'" + text + "')";
			}
			else
			{
				result = ins + "'" + text + "',";
			}
			return result;
		}

		/// <summary>
		/// TypeOfDB values other than MySql and MSSQL fall back to the three-argument overload.
		/// </summary>
		public static string addDateTime(string ins, DateTime val, TypeOfDB typeDB, bool end)
		{
			string text;
			if (typeDB.Equals(TypeOfDB.MySql))
			{
				text = string.Concat(new object[]
				{
					val.Year,
					"-",
					val.Month,
					"-",
					val.Day,
					" ",
					val.Hour,
					":",
					val.Minute,
					":",
					val.Second
				});
			    if (end)
			    {
			        return ins + "'" + text + "')";
			    }
			    else
			    {
			        return ins + "'" + text + "',";
			    }
			}
		    else
		    {
		        if (typeDB.Equals(TypeOfDB.MSSQL))
		        {
		            text = string.Concat(new object[]
		            {
		                val.Year,
		                "-",
		                val.Day,
		                "-",
		                val.Month,
		                " ",
		                val.Hour,
		                ":",
		                val.Minute,
		                ":",
		                val.Second
		            });
		            if (end)
		            {
		                return ins + "'" + text + "')";
		            }
		            else
		            {
		                return ins + "'" + text + "',";
		            }
		        }
		        else
		        {
		            return MakeInsertInto.addDateTime(ins, val, end);
		        }
		    }
		}
		/// <summary>
		/// Produces Insert into T(`id`,`name`) Values(1,"x") for a row with id 1 and name x. The
		/// column whose ordinal is last closes both lists, so columns must be visited in ordinal
		/// order. A null row gives "", and tableName is inserted as is.
		/// </summary>
		public static string insert(DataRow dr, string tableName)
		{
			string result;
			if (dr == null)
			{
				result = "";
			}
			else
			{
				StringBuilder stringBuilder = new StringBuilder();
				stringBuilder.Append("Insert into " + tableName + "(");
				string text = "Values(";
				foreach (DataColumn dataColumn in dr.Table.Columns)
				{
					if (dataColumn.Ordinal.Equals(dr.Table.Columns.Count - 1))
					{
						stringBuilder.Append(MakeInsertInto.quoteColumn(dataColumn.ColumnName) + ") ");
						text = MakeInsertInto.addInsertObject(text, dr[dataColumn.ColumnName], true, TypeOfDB.MySql);
					}
					else
					{
						stringBuilder.Append(MakeInsertInto.quoteColumn(dataColumn.ColumnName) + ",");
						text = MakeInsertInto.addInsertObject(text, dr[dataColumn.ColumnName], false, TypeOfDB.MySql);
					}
				}
				result = stringBuilder.Append(text).ToString();
			}
			return result;
		}
		/// <summary>
		/// A null or empty exclude list falls back to insert. Otherwise excluded columns are
		/// skipped. If the last column is excluded, the dangling commas on both lists are replaced
		/// by ')' and the loop stops; for columns id, name, ts with ts excluded, the output is
		/// Insert into T(`id`,`name`)Values(1,"x").
		/// </summary>
		public static string insert(DataRow dr, string tableName, List<string> exclude)
		{
			string result;
			if (exclude == null)
			{
				result = MakeInsertInto.insert(dr, tableName);
			}
			else
			{
				if (exclude.Count == 0)
				{
					result = MakeInsertInto.insert(dr, tableName);
				}
				else
				{
					if (dr == null)
					{
						result = "";
					}
					else
					{
						StringBuilder stringBuilder = new StringBuilder();
						stringBuilder.Append("Insert into " + tableName + "(");
						string text = "Values(";
						foreach (DataColumn dataColumn in dr.Table.Columns)
						{
							if (MakeInsertInto.checkIfExclude(dataColumn.ColumnName, exclude))
							{
								if (dataColumn.Ordinal.Equals(dr.Table.Columns.Count - 1))
								{
									if (text.EndsWith(","))
									{
										text = text.Remove(text.LastIndexOf(","), 1);
									}
									text += ")";
									if (stringBuilder.ToString().EndsWith(","))
									{
										StringBuilder stringBuilder2 = new StringBuilder();
										stringBuilder2.Append(stringBuilder.ToString().Remove(stringBuilder.ToString().LastIndexOf(","), 1));
										stringBuilder2.Append(")");
										stringBuilder = stringBuilder2;
									}
									else
									{
										stringBuilder.Append(")");
									}
									break;
								}
							}
							else
							{
								if (dataColumn.Ordinal.Equals(dr.Table.Columns.Count - 1))
								{
									stringBuilder.Append(MakeInsertInto.quoteColumn(dataColumn.ColumnName) + ") ");
                                    var val = dr[dataColumn.ColumnName];
                                    // A null value is written unquoted as Default(column) through
                                    // addInsertNumb.
                                    if (val==null)
                                    {
                                        val = "Default(" + dataColumn.ColumnName + ")";
                                        text = MakeInsertInto.addInsertNumb(text, val.ToString(), true);
                                    }
                                    else
                                    {
                                        text = MakeInsertInto.addInsertObject(text, val, true, TypeOfDB.MySql);
                                    }
                                    
								}
								else
								{
									stringBuilder.Append(MakeInsertInto.quoteColumn(dataColumn.ColumnName) + ",");
                                    var val = dr[dataColumn.ColumnName];
                                    if (val==null)
                                    {
                                        val = "Default(" + dataColumn.ColumnName + ")";
                                        text = MakeInsertInto.addInsertNumb(text, val.ToString(), false);
                                    }
                                    else
                                    {
                                        text = MakeInsertInto.addInsertObject(text, val, false, TypeOfDB.MySql);
                                    }
								}
							}
						}
						result = stringBuilder.Append(text).ToString();
					}
				}
			}
			return result;
		}
		/// <summary>
		/// Wraps the name in backticks and doubles any backtick inside it, so a`b becomes `a``b`.
		/// </summary>
		private static string quoteColumn(string column)
		{
			return "`" + column.Replace("`", "``") + "`";
		}
		/// <summary>
		/// Matches column names case-insensitively with the invariant culture; duplicates in the
		/// list have no extra effect.
		/// </summary>
		private static bool checkIfExclude(string column, List<string> exclude)
		{
			bool result = false;
			foreach (string current in exclude)
			{
				if (current.Equals(column, StringComparison.InvariantCultureIgnoreCase))
				{
					result = true;
				}
			}
			return result;
		}
	}
}
