/*
 * Builds typed DbParameter objects for any ADO.NET command: each overload asks the command for a
 * provider-specific parameter, then sets the given name, a DbType matching the C# type of the
 * value, and the value. The parameter is returned but not added, so the caller must add it to the
 * command's Parameters collection.
 */
using System;
using System.Data.Common;
using System.Data;
using DorraLor.FpPro.Dal_m;



namespace DorraLor.FpPro.Dal_m
{    
    internal static class DataAccessHelper
    {
        /// <summary>
        /// The overload follows the value's static type: passing 5 gives Int32, 5L gives Int64 and
        /// 5.0 gives Double, while a number held in a string goes as DbType.String.
        /// </summary>
        internal static DbParameter CreateParameter(DbCommand dbCommand, string parmName, string value)
        {
            // The name is used as given, with no prefix added; with System.Data.OleDb, parameters
            // bind by the order they are added, not by name.
            DbParameter parm = dbCommand.CreateParameter();
            parm.ParameterName = parmName;
            parm.DbType = DbType.String;
            parm.Value = value;
            return parm;
        }

        internal static DbParameter CreateParameter(DbCommand dbCommand, string parmName, int value)
        {
            DbParameter parm = dbCommand.CreateParameter();
            parm.ParameterName = parmName;
            parm.DbType = DbType.Int32;
            parm.Value = value;
            return parm;
        }

        internal static DbParameter CreateParameter(DbCommand dbCommand, string parmName, bool value)
        {
            DbParameter parm = dbCommand.CreateParameter();
            parm.ParameterName = parmName;
            parm.DbType = DbType.Boolean;
            parm.Value = value;
            return parm;
        }

        internal static DbParameter CreateParameter(DbCommand dbCommand, string parmName, double value)
        {
            DbParameter parm = dbCommand.CreateParameter();
            parm.ParameterName = parmName;
            parm.DbType = DbType.Double;
            parm.Value = value;
            return parm;
        }

        /// <summary>
        /// Int64 DbType, for the long codes of the block names.
        /// </summary>
        internal static DbParameter CreateParameter(DbCommand dbCommand, string parmName, long value)
        {
            DbParameter parm = dbCommand.CreateParameter();
            parm.ParameterName = parmName;
            parm.DbType = DbType.Int64;
            parm.Value = value;
            return parm;
        }

        /// <summary>
        /// DateTime DbType, for the date columns.
        /// </summary>
        internal static DbParameter CreateParameter(DbCommand dbCommand, string parmName, DateTime value)
        {
            DbParameter parm = dbCommand.CreateParameter();
            parm.ParameterName = parmName;
            parm.DbType = DbType.DateTime;
            parm.Value = value;
            return parm;
        }

    }
}
