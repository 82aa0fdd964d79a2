/*
 * Appends timestamped lines to fpreport.log in the configured log directory, filtered by
 * LoggingLevel. Level 1 keeps exceptions, 2 adds warnings, 3 adds info and 4 adds debug; 0 or
 * below writes nothing. Each line is the current time in the current culture's format, " - ", the
 * level, " : " and the message. Configuration-file actions go to a separate fpreport_cfg.log at
 * level 3 or higher.
 */
using System;

using System.IO;
using DorraLor.Core.FPPro;

namespace DorraLor.FpReport.Utilities
{
    public static class LogUtils
    {
        private const string LOG_FILE = "fpreport.log";
        private const string CFG_LOG_FILE = "fpreport_cfg.log";

        private static string _logFile = String.Empty;
        /// <summary>
        /// Resolved on first use and then cached. The directory and an empty file are created at
        /// that point, so a later change to the log path is not picked up.
        /// </summary>
        private static string logFile
        {
            get
            {
                if (String.IsNullOrEmpty(_logFile))
                {
                    _logFile = Path.Combine(FPProIni.System.LogPath, LOG_FILE);

                    if (!Directory.Exists(FPProIni.System.LogPath))
                        Directory.CreateDirectory(FPProIni.System.LogPath);

                    if (!File.Exists(_logFile))
                        File.Create(_logFile).Close();
                }

                return _logFile;
            }
        }

        /// <summary>
        /// Fixed when the class is initialized; its directory is not created here.
        /// </summary>
        private static string cfgLogFile = Path.Combine(FPProIni.System.LogPath, CFG_LOG_FILE);


        private static int _loggingLevel = 1;
        public static int LoggingLevel
        {
            get { return _loggingLevel; }
            set { _loggingLevel = value; }
        }

        private static bool IsFileLocked()
        {
            FileStream stream = null;
            FileInfo file = new FileInfo(logFile);

            try
            {
                stream = file.Open(FileMode.Open, FileAccess.Read, FileShare.None);
            }
            catch (IOException)
            {
                return false;
            }
            finally
            {
                if (stream != null)
                    stream.Close();
            }

            return false;
        }

        /// <summary>
        /// Every exception is swallowed, so a failing write loses the line but never reaches the
        /// caller.
        /// </summary>
        private static void WriteLog(string logMessage, string logLevel)
        {
            try
            {
                string tmp = String.Empty;
                tmp += DateTime.Now;
                tmp += " - ";
                tmp += logLevel;
                tmp += " : ";
                tmp += logMessage;
                tmp += Environment.NewLine;

                while (IsFileLocked()) ;

                File.AppendAllText(logFile, tmp);
            }
            catch (Exception)
            {
            }
        }

        public static void WriteLogException(string logMessage)
        {
            if (LoggingLevel >= 1)
                WriteLog(logMessage, "EXCEPTION");
        }

        public static void WriteLogWarning(string logMessage)
        {
            if (LoggingLevel >= 2)
                WriteLog(logMessage, "WARNING");
        }

        public static void WriteLogInfo(string logMessage)
        {
            if (LoggingLevel >= 3)
                WriteLog(logMessage, "INFO");
        }

        public static void WriteLogDebug(string logMessage)
        {
            if (LoggingLevel >= 4)
                WriteLog(logMessage, "DEBUG");
        }


        /// <summary>
        /// Unlike WriteLog this has no try/catch, so an I/O failure propagates to the caller. One
        /// case is a log directory that does not exist yet because no other log call has created
        /// it.
        /// </summary>
        public static void TraceCfgFileAction(string logAction)
        {
            if (LoggingLevel >= 3)
            {
                string tmp = String.Empty;
                tmp += DateTime.Now;
                tmp += " - ";
                tmp += logAction;
                tmp += Environment.NewLine;

                File.AppendAllText(cfgLogFile, tmp);
            }
        }
    }
}
