/*
 * Defines severity levels as ints, rising from EXCEPTION at 1 to DEBUG at 4.
 */
namespace DorraLor.FpReport.Utilities
{
    public static class LogLevel
    {
        public const int EXCEPTION = 1;
        public const int WARNING = 2;
        public const int INFO = 3;
        public const int DEBUG = 4;
    }
}
