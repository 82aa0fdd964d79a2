using System.Collections.Generic;
using System.Data.SqlClient;

namespace Backup.services
{
    /// <summary>
    /// Contract for backing up and restoring a MySQL database; the backup overloads report the
    /// outcome as a string, the restore overloads as a bool.
    /// </summary>
    public interface IBackupRestore
    {
        /// <summary>
        /// backup DB[.bak]
        /// </summary>
        /// <param name="dbName">name
        /// database to backup</param>
        /// <param name="host">host
        /// where the source database is</param>
        /// <param name="port">port
        /// of the source database host</param>
        /// <returns>if success returns the path+file 
        /// else an error message</returns>
        string backupDB(string dbName, string host, string port, List<string> tables);

        /// <summary>
        /// backup of the database protected with a password
        /// </summary>
        /// <param name="dbName">name
        /// database to backup</param>
        /// <param name="host">host
        /// where the source database is</param>
        /// <param name="port">port
        /// of the source database host</param>
        /// <param name="password">
        /// password to protect the backup copy</param>
        /// <returns>if success returns the path+file 
        /// else an error message</returns>
        string backupDB(string dbName, string host, string port, List<string> tables, string password);

        /// <summary>
        /// Restore of a .bak saved copy
        /// </summary>
        /// <param name="filePath">file to
        /// restore in this form:[path of file+name file].bak</param>
        /// <param name="adminUserID">userID MySql
        /// (Attention!note it must have root like privileges).</param>
        /// <param name="adminPassword">password of adminUserID</param>
        /// <param name="dbNameDest">name database of
        /// destination</param>
        /// <param name="host">host 
        /// where the database of destination is</param>
        /// <param name="port">port
        /// of the database host</param>
        /// <param name="overwriteDB">force to delete and
        /// recreate the database named dbNameDest</param>
        /// <returns>
        /// true: if all right
        /// false: if something wrong; if host or db are not reachable,
        ///        db with the same name exists and param overwriteDB is false
        /// </returns>
        bool restoreDB(string adminUserID, string adminPassword, string filePath, string dbNameDest, string host, string port, bool overwriteDB);

        /// <summary>
        /// Restore of a .sql saved copy protected with a password
        /// </summary>
        /// <param name="filePath">file to
        /// restore in this form:[path of file+name file].sql</param>
        /// <param name="adminUserID">userID MySql
        /// (Attention!note it must have root like privileges).</param>
        /// <param name="adminPassword">password of adminUserID</param>
        /// <param name="dbNameDest">name database of
        /// destination</param>
        /// <param name="host">host 
        /// where the database of destination is</param>
        /// <param name="port">port
        /// of the database host</param>
        /// <param name="password">password of the backup file .sql</param>
        /// <param name="overwriteDB">force to delete and
        /// recreate the database named dbNameDest</param>
        /// <returns>
        /// true: if all right
        /// false: if something wrong; if host or db are not reachable,
        ///        db with the same name exists and param overwriteDB is false
        /// </returns>
        bool restoreDB(string adminUserID, string adminPassword, string filePath, string dbNameDest, string host, string port, string password, bool overwriteDB);

    }
}
