/*
 * Numeric verbosity ranks, where a higher number logs more, paired with titles used in log rows
 * and marker file names.
 */
namespace FppLogManager {
    public static class LogLevel {
        public const int EXCEPTION = 1;
        public const int WARNING = 2;
        public const int INFO = 3;
        public const int DEBUG = 4;

        public const string EXCEPTION_TITLE = "EXCEPTION";
        public const string WARNING_TITLE = "WARNING";
        public const string INFO_TITLE = "INFO";
        public const string DEBUG_TITLE = "DEBUG";
    }
}
