/*
 * Appends timestamped, level-tagged lines to one log file in the configured log directory,
 * filtering each message by a verbosity level. InitLog sets the file path and reads the level from
 * marker files. Each WriteLog* method then compares its own rank with that level and passes
 * matching messages to WriteLog. Both fields are shared static state, so InitLog must run before
 * any write.
 */
using DorraLor.Core.FPPro;
using System;
using System.IO;

namespace FppLogManager {
    public static class LogManager {
        /// <summary>
        /// Empty until InitLog runs, and every write appends to this path.
        /// </summary>
        private static string _logFile = string.Empty;
        private const string LOG_FILE_EXTENSION = ".log";

        private static string logFile {
            get { return _logFile; }
        }

        /// <summary>
        /// Starts at EXCEPTION, so only exception messages are written until a marker file selects
        /// another level.
        /// </summary>
        private static int _loggingLevel = LogLevel.EXCEPTION;
        public static int LoggingLevel {
            get { return _loggingLevel; }
        }

        public static void InitLog(string filename) {
            try {
                // For example, the filename "app" gives app.log inside the configured log
                // directory.
                _logFile = Path.Combine(FPProIni.System.LogPath, filename + LOG_FILE_EXTENSION);

                if (!Directory.Exists(FPProIni.System.LogPath)) {
                    Directory.CreateDirectory(FPProIni.System.LogPath);
                }

                if (!File.Exists(_logFile)) {
                    // Close releases the handle from File.Create at once, so later appends can
                    // open the file.
                    File.Create(_logFile).Close();
                }

                // A file named after a level title selects the level. The first one found in the
                // order DEBUG, EXCEPTION, INFO, WARNING wins, so if both DEBUG and WARNING exist
                // the level is DEBUG.
                if (System.IO.File.Exists(Path.Combine(FPProIni.System.LogPath, LogLevel.DEBUG_TITLE))) {
                    _loggingLevel = LogLevel.DEBUG;
                }
                else if (System.IO.File.Exists(Path.Combine(FPProIni.System.LogPath, LogLevel.EXCEPTION_TITLE))) {
                    _loggingLevel = LogLevel.EXCEPTION;
                }
                else if (System.IO.File.Exists(Path.Combine(FPProIni.System.LogPath, LogLevel.INFO_TITLE))) {
                    _loggingLevel = LogLevel.INFO;
                }
                else if (System.IO.File.Exists(Path.Combine(FPProIni.System.LogPath, LogLevel.WARNING_TITLE))) {
                    _loggingLevel = LogLevel.WARNING;
                }
                else {
                    // When no marker exists, one is created for the current level, so replacing
                    // that file changes the level on the next InitLog.
                    switch (_loggingLevel) {
                        case LogLevel.DEBUG:
                            System.IO.File.Create(Path.Combine(FPProIni.System.LogPath, LogLevel.DEBUG_TITLE)).Close();
                            break;
                        case LogLevel.EXCEPTION:
                            System.IO.File.Create(Path.Combine(FPProIni.System.LogPath, LogLevel.EXCEPTION_TITLE)).Close();
                            break;
                        case LogLevel.INFO:
                            System.IO.File.Create(Path.Combine(FPProIni.System.LogPath, LogLevel.INFO_TITLE)).Close();
                            break;
                        case LogLevel.WARNING:
                            System.IO.File.Create(Path.Combine(FPProIni.System.LogPath, LogLevel.WARNING_TITLE)).Close();
                            break;
                    }
                }
            }
            catch (Exception e) {
                throw e;
            }
        }

        private static void WriteLog(string logMessage, string logLevel) {
            string logRow = string.Empty;

            // Each row reads "timestamp - TITLE : message" followed by a newline.
            logRow += DateTime.Now;
            logRow += " - ";
            logRow += logLevel;
            logRow += " : ";
            logRow += logMessage;
            logRow += System.Environment.NewLine;

            System.IO.File.AppendAllText(logFile, logRow);
        }

        public static void WriteLogException(string logMessage) {
            // A message is written only when the configured level is at least its rank. For
            // example, INFO (3) writes exception, warning and info messages but skips debug.
            if (LoggingLevel >= LogLevel.EXCEPTION) {
                WriteLog(logMessage, LogLevel.EXCEPTION_TITLE);
            }
        }

        public static void WriteLogWarning(string logMessage) {
            if (LoggingLevel >= LogLevel.WARNING) {
                WriteLog(logMessage, LogLevel.WARNING_TITLE);
            }
        }

        public static void WriteLogInfo(string logMessage) {
            if (LoggingLevel >= LogLevel.INFO) {
                WriteLog(logMessage, LogLevel.INFO_TITLE);
            }
        }

        public static void WriteLogDebug(string logMessage) {
            if (LoggingLevel >= LogLevel.DEBUG) {
                WriteLog(logMessage, LogLevel.DEBUG_TITLE);
            }
        }

    }
}
