using System;
using System.IO;
using System.Reflection;
using renvavan.dblayer.config;
using renvavan.dblayer.utility;

namespace renvavan.teltador.services.tools
{
    /// <summary>
    /// Writes out the files that the backup tools bundle (scripts and config templates, in
    /// resources/) and grants database rights. A resource that is not bundled (the Windows
    /// mysqldump.exe, mysql.exe and replace.exe, and the libraries that already sit beside the
    /// program) is not written: the client programs are found on the PATH.
    /// </summary>
    public class Utility
    {
        public static bool createFileFromEmbeddedResource(string resourceName, string fileName, string directory, bool hidden)
        {
            using (Stream st = Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName))
            {
                if (st == null)
                    return false;

                if (!Directory.Exists(directory))
                    Directory.CreateDirectory(directory);

                string file = Path.Combine(directory, fileName);
                // A hidden file cannot be opened for overwrite, so it is deleted first.
                if (File.Exists(file))
                {
                    File.SetAttributes(file, FileAttributes.Normal);
                    File.Delete(file);
                }
                using (FileStream fs = File.Create(file))
                {
                    st.CopyTo(fs);
                }
                if (hidden)
                    File.SetAttributes(file, FileAttributes.Hidden);
            }
            return true;
        }

        public static bool createFileFromEmbeddedResource(string fileName, string directory, bool hidden, bool overwrite)
        {
            if (!overwrite && File.Exists(Path.Combine(directory, fileName)))
                return false;
            return createFileFromEmbeddedResource(fileName, fileName, directory, hidden);
        }

        public static bool createFileFromEmbeddedResource(string fileName, string directory, bool hidden)
        {
            return createFileFromEmbeddedResource(fileName, fileName, directory, hidden);
        }

        /// <summary>
        /// Grants every right on the database to the user, on the server of the configuration.
        /// Nothing is granted without a user and a database name.
        /// </summary>
        public static bool setGrantOnDbForUser(string user, string dbName, DBConfiguration conf)
        {
            if (String.IsNullOrEmpty(user) || String.IsNullOrEmpty(dbName))
                return false;

            string query = "GRANT ALL PRIVILEGES ON `" + dbName.Replace("`", "``") + "`.* TO '" + user.Replace("\\", "\\\\").Replace("'", "''") + "'@'%'";
            return CreateDataTable.runSQLCommand(query, conf);
        }
    }
}
