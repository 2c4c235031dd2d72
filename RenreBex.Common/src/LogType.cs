/*
 * Log categories with fixed integer values, including one for database messages.
 */
namespace RenreBex.Common
{
    public enum LogType 
    {
        DEBUG = 0,
        ERROR = 1,
        WARINING = 2,
        INFO=3,
        Database = 4
    }
}
