/*
 * Static helpers that run a query through CreateDataTable.FillTable and read a single scalar from
 * its first row. Each typed getter calls getValueObject, which calls getDataRow. Lookup failures
 * come back as null, and the typed getters turn null into 0 or the default DateTime instead of
 * throwing. Every getter has two overloads, one addressing the column by name and one by index.
 */
namespace renvavan.dblayer.utility
{
    using renvavan.dblayer.config;
	using System;
	using System.Data;
	public class DBUtility
	{
		/// <summary>
		/// Formats a date as year-month-day, padding month and day to two digits; for example,
		/// month 3 and day 5 give "-03-05". The year is not padded, and the time part is dropped.
		/// </summary>
		public static string getDateSQLITE(DateTime dt)
		{
		    return dt.Year + "-" + dt.Month.ToString().PadLeft(2, '0') + "-" + dt.Day.ToString().PadLeft(2, '0');
		}
		/// <summary>
		/// Returns the first row of the result, or null when FillTable returns null or no rows.
		/// </summary>
		public static DataRow getDataRow(string query, string idConnection)
		{
			DataRow result = null;
			DataTable dataTable = CreateDataTable.FillTable(query, idConnection);
			if (dataTable != null)
			{
				if (dataTable.Rows.Count > 0)
				{
					result = dataTable.Rows[0];
				}
			}
			return result;
		}
		/// <summary>
		/// Any exception, such as an unknown column name, is caught and turned into null. A
		/// database NULL is returned as DBNull.Value, not as null.
		/// </summary>
		public static object getValueObject(string query, string idConnection, string columnName)
		{
			object result;
			try
			{
				DataRow dataRow = DBUtility.getDataRow(query, idConnection);
				if (dataRow == null)
				{
					result = null;
				}
				else
				{
					result = dataRow[columnName];
				}
			}
			catch (Exception)
			{
				result = null;
			}
			return result;
		}
		public static object getValueObject(string query, string idConnection, int columnId)
		{
			object result;
			try
			{
				DataRow dataRow = DBUtility.getDataRow(query, idConnection);
				if (dataRow == null)
				{
					result = null;
				}
				else
				{
					result = dataRow[columnId];
				}
			}
			catch (Exception)
			{
				result = null;
			}
			return result;
		}
		/// <summary>
		/// Parses the value's text rather than casting it. DBNull gives "" and text like "abc"
		/// fails TryParse, so both give 0, the same as a missing row.
		/// </summary>
		public static int getValueInt(string query, string idConnection, string columnName)
		{
			object valueObject = DBUtility.getValueObject(query, idConnection, columnName);
			int result;
			if (valueObject == null)
			{
				result = 0;
			}
			else
			{
				int.TryParse(valueObject.ToString(), out result);
			}
			return result;
		}
		public static int getValueInt(string query, string idConnection, int columnId)
		{
			object valueObject = DBUtility.getValueObject(query, idConnection, columnId);
			int result;
			if (valueObject == null)
			{
				result = 0;
			}
			else
			{
				int.TryParse(valueObject.ToString(), out result);
			}
			return result;
		}
		public static long getValueLong(string query, string idConnection, string columnName)
		{
			object valueObject = DBUtility.getValueObject(query, idConnection, columnName);
			long result;
			if (valueObject == null)
			{
				result = 0L;
			}
			else
			{
				long.TryParse(valueObject.ToString(), out result);
			}
			return result;
		}
		public static long getValueLong(string query, string idConnection, int columnId)
		{
			object valueObject = DBUtility.getValueObject(query, idConnection, columnId);
			long result;
			if (valueObject == null)
			{
				result = 0L;
			}
			else
			{
				long.TryParse(valueObject.ToString(), out result);
			}
			return result;
		}
		/// <summary>
		/// double.TryParse uses the current culture, so the decimal separator it accepts follows
		/// the machine's settings.
		/// </summary>
		public static double getValueDouble(string query, string idConnection, string columnName)
		{
			object valueObject = DBUtility.getValueObject(query, idConnection, columnName);
			double result;
			if (valueObject == null)
			{
				result = 0.0;
			}
			else
			{
				double.TryParse(valueObject.ToString(), out result);
			}
			return result;
		}
		public static double getValueDouble(string query, string idConnection, int columnId)
		{
			object valueObject = DBUtility.getValueObject(query, idConnection, columnId);
			double result;
			if (valueObject == null)
			{
				result = 0.0;
			}
			else
			{
				double.TryParse(valueObject.ToString(), out result);
			}
			return result;
		}
		/// <summary>
		/// A null from getValueObject makes Equals throw, and a value that is not a DateTime makes
		/// the cast throw; both land in the catch and return default(DateTime).
		/// </summary>
		public static DateTime getValueDateTime(string query, string idConnection, string columnName)
		{
			object valueObject = DBUtility.getValueObject(query, idConnection, columnName);
			DateTime dateTime = default(DateTime);
			try
			{
				dateTime = (!valueObject.Equals(DBNull.Value) ? ((DateTime)valueObject) : default(DateTime));
			}
			catch (Exception)
			{
				return default(DateTime);
			}
			return dateTime;
		}
		/// <summary>
		/// Unlike the by-name overload, this one checks for null explicitly and does not catch
		/// anything, so a value that is not a DateTime throws InvalidCastException to the caller.
		/// </summary>
		public static DateTime getValueDateTime(string query, string idConnection, int columnId)
		{
			object valueObject = DBUtility.getValueObject(query, idConnection, columnId);
			DateTime dateTime;
			if (valueObject == null || valueObject.Equals(DBNull.Value))
			{
			    dateTime = new DateTime();
			}
			else
			{
			    dateTime = (DateTime) valueObject;
			}
			return dateTime;
		}
	}
}
